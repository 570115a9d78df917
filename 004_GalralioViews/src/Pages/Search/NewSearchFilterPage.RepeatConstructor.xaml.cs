/*
 * Gives the search filter page a constructor that builds its XAML layout and tags the page with
 * its view model type.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.Filter;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Search
{
    [PagePresentation(typeof(NewSearchFilterPageViewModel))]
    public partial class NewSearchFilterPage
    {
        /// <summary>
        /// InitializeComponent creates the controls declared in XAML, so it must run before any
        /// code uses them.
        /// </summary>
        public NewSearchFilterPage() =>
            InitializeComponent();
    }
}
