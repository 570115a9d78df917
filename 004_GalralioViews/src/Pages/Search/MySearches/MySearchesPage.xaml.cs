/*
 * Compiled XAML page that presents MySearchesPageViewModel, with the view model bound to the page
 * through the PagePresentation attribute and the generic toolbar base.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.MySearches;
using Galralio.Views.Base;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Search.MySearches
{
    [PagePresentation(typeof(MySearchesPageViewModel))]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MySearchesPage : ToolbarContentPage<MySearchesPageViewModel>
    {
        public MySearchesPage() : base(false)
        {
            // Builds the elements declared in the XAML; named elements stay null until this call.
            InitializeComponent();
        }
    }
}
