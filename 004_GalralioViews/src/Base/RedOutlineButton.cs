using Xamarin.Forms;

namespace Galralio.Views.Base
{
    /// <summary>
    /// A transparent button with a thin red (danger) border and red text; a page may set its own colours.
    /// </summary>
    public class RedOutlineButton : Button
    {
        public RedOutlineButton()
        {
            BackgroundColor = Color.Transparent;
            this.SetDynamicResource(TextColorProperty, "TextDanger");
            this.SetDynamicResource(BorderColorProperty, "BorderDanger");
            BorderWidth = 1;
            CornerRadius = 12;
        }
    }
}
