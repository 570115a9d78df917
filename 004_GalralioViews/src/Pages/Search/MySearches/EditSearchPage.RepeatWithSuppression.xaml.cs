using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.MySearches;
using Galralio.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

// ReSharper disable PartialTypeWithSinglePart

namespace Galralio.Views.Pages.Search.MySearches
{
    [PagePresentation(typeof(EditSearchPageViewModel))]
    public partial class EditSearchPage : ToolbarContentPage<EditSearchPageViewModel>
    {
    }
}
