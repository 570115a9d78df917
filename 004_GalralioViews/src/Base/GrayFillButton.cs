using Xamarin.Forms;

namespace Galralio.Views.Base
{
    /// <summary>
    /// A button filled with the neutral (grey) control colour.
    /// </summary>
    public class GrayFillButton : Button
    {
        public GrayFillButton()
        {
            this.SetDynamicResource(BackgroundColorProperty, "BgControlDefault");
            this.SetDynamicResource(TextColorProperty, "TextPrimary");
            CornerRadius = 12;
        }
    }
}
