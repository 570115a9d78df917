/*
 * Part of MyCarPage that scrolls the page's scroll view until the mark-as-sold button sits in the
 * centre of the view.
 */
using System.Threading.Tasks;
using Galralio.Core.ViewModels.Garage;
using Galralio.Extensions.Forms;
using Galralio.Views.Base;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Garage
{
    public partial class MyCarPage : TransparentToolbarContentPage<MyCarPageViewModel>
    {

        /// <summary>
        /// Returns the scroll task so callers can await the scroll before acting on the button.
        /// </summary>
        private Task ScrollToMarkAsSoldButtonAsync() =>
            this.ScrollView
                .ScrollToAsync(
                    this.MarkAsSoldHButton,
                ScrollToPosition.Center,
                    250);
    }
}
