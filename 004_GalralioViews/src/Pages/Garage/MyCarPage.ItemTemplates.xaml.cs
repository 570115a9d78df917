/*
 * Builds the bindings and item templates used by the garage car page. The category bindings read
 * properties of whatever item object each cell is bound to. The document and photo templates
 * create a new view for each item shown.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Garage;
using Galralio.Core.ViewModels.Garage.Items;
using Galralio.Views.Base;
using Galralio.Views.Cells.Photos;
using Galralio.Views.Pages.Garage.Items;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Garage
{
    public partial class MyCarPage : TransparentToolbarContentPage<MyCarPageViewModel>
    {
        private static Binding CategorySelectCommandBinding() =>
            new Binding(nameof(CategoriesSelectableItemViewModel.SelectCommand));

        /// <summary>
        /// The path is a plain string resolved against the item's Item property at runtime, so a
        /// rename there is not caught by the compiler.
        /// </summary>
        private static Binding CategoryIconBinding() =>
            new Binding("Item.IconUrl");

        private static Binding CategoryLabelBinding() =>
            new Binding("Item.Label");

        private static Binding CategoryAmountBinding() =>
            new Binding("Item.Amount");

        private static DataTemplate CreateDocumentItemTemplate() =>
            new DataTemplate(() => new DocumentItem());

        private static DataTemplate CreatePhotoItemTemplate() =>
            new DataTemplate(() =>
            {
                var photoItem = new PhotoItemView();

                // OneTime reads OpenCommand once when the context arrives; a command replaced
                // later would not reach the touch effect.
                photoItem.SetBinding(TouchEffect.CommandProperty,
                    new Binding
                    {
                        Path = nameof(PhotoItemVm.OpenCommand),
                        Mode = BindingMode.OneTime
                    }
                );

                // The path "." binds to the whole source object rather than to one of its
                // properties.
                photoItem.SetBinding(BindableObject.BindingContextProperty, ".");

                return photoItem;
            });
    }
}
