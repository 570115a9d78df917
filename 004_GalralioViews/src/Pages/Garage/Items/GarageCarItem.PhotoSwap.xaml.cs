/*
 * When the bound context is a garage car item view model, the cell fades out, swaps its car image
 * for the item's image URL with a placeholder image, then fades back in.
 */
using System;
using System.Threading.Tasks;
using Galralio.Common.Forms;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Garage.Items
{
    public partial class GarageCarItem : Grid
    {
        private async Task OnBindingContextChanged(object sender, EventArgs e)
        {
            var vm = BindingContext as Galralio.Core.ViewModels.Garage.Items.GarageCarItem;
            // A null binding context, or one of any other type, leaves the image and opacity
            // untouched.
            if (vm == null)
                return;

            // Fade out animation
            await PerformFadeAnimation(opacity: 0);

            // Load image
            CarImage.Source = new PlaceholderImageSource
            {
                Image = vm.Dto.ImageUrl,
                Placeholder = (FileImageSource)"photo_placeholder_new"
            };

            // Fade in animation
            await PerformFadeAnimation(opacity: 1);
        }
    }
}
