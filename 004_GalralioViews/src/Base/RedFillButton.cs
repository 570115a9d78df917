using Xamarin.Forms;

namespace Galralio.Views.Base
{
    /// <summary>
    /// A button filled with the accent (red) colour and light text.
    /// </summary>
    public class RedFillButton : Button
    {
        public RedFillButton()
        {
            this.SetDynamicResource(BackgroundColorProperty, "BgControlAccentPrimary");
            this.SetDynamicResource(TextColorProperty, "ConstantWhite");
            CornerRadius = 12;
        }
    }
}
