/*
 * Compiled XAML page tied by its PagePresentation attribute to SearchAutotekaFilterPageViewModel,
 * built on the generic toolbar page base.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search;
using Galralio.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Search
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [PagePresentation(typeof(SearchAutotekaFilterPageViewModel))]
    public partial class SearchAutotekaFilterPage : ToolbarContentPage<SearchAutotekaFilterPageViewModel>
    {
        /// <summary>
        /// Passes false to the ToolbarContentPage constructor, then InitializeComponent builds the
        /// controls declared in the page's XAML.
        /// </summary>
        public SearchAutotekaFilterPage() : base(false) =>
            InitializeComponent();
    }
}
