/*
 * Code-behind for a XAML page that the PagePresentation attribute pairs with
 * UiKitNewConfirmViewModel.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.UiKit;

namespace Galralio.Views.Pages.UiKit
{
    [PagePresentation(typeof(UiKitNewConfirmViewModel))]
    public partial class UiKitNewConfirmPage
    {
        public UiKitNewConfirmPage() : base(false)
        {
            // Loads the page's XAML markup; named elements exist only after this call.
            InitializeComponent();
        }
    }
}
