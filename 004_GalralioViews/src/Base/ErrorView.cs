using Xamarin.Forms;

namespace Galralio.Views.Base
{
    /// <summary>
    /// A warning block: its content on the warning background.
    /// </summary>
    public class ErrorView : ContentView
    {
        public ErrorView()
        {
            Padding = new Thickness(16, 8);
            this.SetDynamicResource(BackgroundColorProperty, "BgBaseWarning");
        }
    }
}
