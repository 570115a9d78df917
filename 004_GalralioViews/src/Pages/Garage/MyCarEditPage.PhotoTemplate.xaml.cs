/*
 * Builds the data template for the page's photo items, where each created PhotoItemView runs its
 * item's OpenCommand when touched.
 */
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Garage;
using Galralio.Views.Base;
using Galralio.Views.Cells.Photos;
using System.Reactive.Linq;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Garage
{
    public partial class MyCarEditPage : ToolbarContentPage<MyCarEditPageViewModel>
    {
        private static DataTemplate CreatePhotoItemTemplate()
        {
            // The factory runs each time the template is instantiated, so every item gets a fresh
            // view with its own bindings.
            return new DataTemplate(() =>
            {
                var photoItemView = new PhotoItemView();
                // OneTime mode reads OpenCommand without listening for its change notifications,
                // so a command replaced later on the same item is not picked up.
                photoItemView.SetBinding(TouchEffect.CommandProperty, new Binding("OpenCommand", BindingMode.OneTime));
                photoItemView.SetBinding(BindableObject.BindingContextProperty, new Binding("."));
                return photoItemView;
            });
        }
    }
}
