/*
 * Maps each button size to icon metrics, a font size and a narrower width (Small 20/16, Medium
 * 24/20, Large 28/24); any other value throws HButtonSizeNotSupportedException.
 */
using Galralio.Exceptions.UiKit.Buttons;

namespace Galralio.Views.Controls.UiKit.Buttons
{
    public static class HButtonHelper
    {
        public static double GetIconSize(HButtonSize size) => size switch
        {
            HButtonSize.Small => 20,
            HButtonSize.Medium => 24,
            HButtonSize.Large => 28,
            _ => throw new HButtonSizeNotSupportedException(size),
        };

        public static double GetIconWidth(HButtonSize size) => size switch
        {
            HButtonSize.Small => 16,
            HButtonSize.Medium => 20,
            HButtonSize.Large => 24,
            _ => throw new HButtonSizeNotSupportedException(size),
        };
    }
}
