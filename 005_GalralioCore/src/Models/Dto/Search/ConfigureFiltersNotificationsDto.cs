/*
 * Lists filter ids with optional push, Telegram and email flags for their notifications.
 */
namespace Galralio.Core.Models.Dto.Search
{
    public class ConfigureFiltersNotificationsDto
    {
        public int[] FilterIds { get; set; }
        public bool? Push { get; set; }
        public bool? Telegram { get; set; }
        public bool? Email { get; set; }
    }
}
