/*
 * Extends the Acr.UserDialogs date prompt config with OK, cancel and background colors, defaulting
 * to the shared link, danger and base-surface colors.
 */
using System.Drawing;
using Acr.UserDialogs;
using Galralio.Core.Common;

namespace Galralio.Core.Services.Platform
{
    public class DatePromptConfigNew : DatePromptConfig
    {
        public Color OkTextColor { get; set; } = CoreColors.TextLink;
        public Color CancelTextColor { get; set; } = CoreColors.TextDanger;
        public Color BackgroundColor { get; set; } = CoreColors.BgBaseSurface;
    }
}
