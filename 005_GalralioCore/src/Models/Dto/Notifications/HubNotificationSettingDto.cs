/*
 * Describes one notification setting with a name, descriptions and an optional on/off switch.
 * InnerSettings nests child settings of the same type, forming a tree.
 */
namespace Galralio.Core.Models.Dto.Notifications
{
    public class HubNotificationSettingDto
    {
        public int SettingType { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string AdditionalDescription { get; set; }
        public bool? Switcher { get; set; }
        public HubNotificationSettingDto[] InnerSettings { get; set; }
    }
}
