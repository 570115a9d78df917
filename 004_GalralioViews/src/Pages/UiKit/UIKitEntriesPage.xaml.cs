/*
 * Code-behind for a page tied to UiKitEntriesViewModel by its attribute and built on the generic
 * toolbar page base.
 */
using Galralio.Core.ViewModels.UiKit;
using Galralio.Core.Navigation.Attributes;

namespace Galralio.Views.Pages.UiKit
{
    [PagePresentation(typeof(UiKitEntriesViewModel))]
    public partial class UIKitEntriesPage : Base.ToolbarContentPage<UiKitEntriesViewModel>
    {
        public UIKitEntriesPage() : base(false)
        {
            // Loads the layout declared in this partial class's XAML.
            InitializeComponent();
        }
    }
}
