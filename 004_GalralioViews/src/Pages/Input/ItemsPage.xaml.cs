/*
 * Code-behind for an overlay page whose attribute pairs it with ItemsPageViewModel; it only loads
 * its XAML.
 */
using System.Diagnostics.CodeAnalysis;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Input;
using Galralio.Views.Base.Overlay;

namespace Galralio.Views.Pages.Input
{
    [SuppressMessage("ReSharper", "RedundantExtendsListEntry")]
    [SuppressMessage("ReSharper", "UnusedType.Global")]
    [PagePresentationAttribute(typeof(ItemsPageViewModel))]
    public partial class ItemsPage : OverlayView<ItemsPageViewModel>
    {
        public ItemsPage()
        {
            // Builds the controls declared in the XAML, so named elements exist only after this
            // call.
            InitializeComponent();
        }
    }
}
