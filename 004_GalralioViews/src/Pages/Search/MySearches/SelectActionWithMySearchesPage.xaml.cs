/*
 * Defines an overlay page typed to its selection view model and tagged with that type through
 * PagePresentation; the constructor only builds the page from its XAML markup.
 */
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.MySearches;
using Galralio.Views.Base.Overlay;
using ReactiveUI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Search.MySearches
{
    [PagePresentation(typeof(SelectActionWithMySearchesPageViewModel))]
    public partial class SelectActionWithMySearchesPage
        : OverlayView<SelectActionWithMySearchesPageViewModel>
    {
        public SelectActionWithMySearchesPage()
        {
            // Loads the XAML layout; without this call the page's named elements stay null.
            InitializeComponent();
        }
    }
}
