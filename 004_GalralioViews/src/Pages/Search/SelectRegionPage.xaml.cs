/*
 * Declares the XAML page tied to SelectRegionPageViewModel through the PagePresentation attribute,
 * built on a toolbar page typed by that view model.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Search
{
    [PagePresentation(typeof(SelectRegionPageViewModel), new string[] { })]
    public partial class SelectRegionPage : ToolbarContentPage<SelectRegionPageViewModel>
    {
        public SelectRegionPage() : base(false)
        {
            // Builds the controls declared in the paired XAML markup.
            InitializeComponent();
        }
    }
}
