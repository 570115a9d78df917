/*
 * Page tied to UiKitMainViewModel through the attribute, built on the toolbar page base, with its
 * layout defined in XAML.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.UiKit;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.UiKit
{
    [PagePresentation(typeof(UiKitMainViewModel))]
    public partial class UiKitMainPage : ToolbarContentPage<UiKitMainViewModel>
    {
        public UiKitMainPage() : base(false)
        {
            // Builds the controls from the paired XAML markup, so they exist only after this call.
            InitializeComponent();
        }
    }
}
