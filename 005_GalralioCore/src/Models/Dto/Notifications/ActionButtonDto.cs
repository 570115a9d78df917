/*
 * Describes a notification action button: target URL, caption, and optional System.Drawing colors
 * for the button and its text.
 */
using System.Drawing;

namespace Galralio.Core.Models.Dto.Notifications
{
    public class ActionButtonDto
    {
        public string ButtonUrl { get; set; }
        public string ButtonCaption { get; set; }
        public Color? ButtonColor { get; set; }
        public Color? ButtonTextColor { get; set; }
    }
}
