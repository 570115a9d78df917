/*
 * Builds the page's visual tree by loading its XAML markup at runtime through Xamarin.Forms.
 */
namespace Galralio.Views.Pages.Garage
{
    public partial class MyCarEditPage
    {
        private void __InitComponentRuntime()
        {
                global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::Galralio.Views.Pages.Garage.MyCarEditPage));
        }
    }
}
