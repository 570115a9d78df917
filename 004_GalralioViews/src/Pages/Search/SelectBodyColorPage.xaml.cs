/*
 * Code-behind page tied by its PagePresentation attribute to SelectBodyColorPageViewModel.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.Filter;

namespace Galralio.Views.Pages.Search
{
    [PagePresentation(typeof(SelectBodyColorPageViewModel))]
    public partial class SelectBodyColorPage : Views.Base.ToolbarContentPage<SelectBodyColorPageViewModel>
    {
        public SelectBodyColorPage() : base(false)
        {
            // Builds the controls declared in this page's XAML markup.
            InitializeComponent();
        }
    }
}
