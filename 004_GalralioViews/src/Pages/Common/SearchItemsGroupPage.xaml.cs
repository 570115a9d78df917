/*
 * Code-behind for a toolbar page tied to SearchItemsGroupPageVm by its attribute; its only work is
 * loading the page's XAML.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Common;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Common
{
    [PagePresentation(typeof(SearchItemsGroupPageVm))]
    public partial class SearchItemsGroupPage : ToolbarContentPage<SearchItemsGroupPageVm>
    {
        public SearchItemsGroupPage()
            : base(false)
        {
            // Builds the controls declared in the paired XAML file.
            InitializeComponent();
        }
    }
}
