using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.MySearches;
using Galralio.Views.Base;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Search.MySearches
{
    [PagePresentation(typeof(EditSearchPageViewModel))]
    public partial class EditSearchPage : ToolbarContentPage<EditSearchPageViewModel>
    {
    }
}
