using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Views.Base;
using ReactiveUI;
using ReactiveUI.XamForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Search
{
    [PagePresentation(typeof(NewSearchFilterPageViewModel))]
    public partial class NewSearchFilterPage : ToolbarContentPage<NewSearchFilterPageViewModel>
    {
    }
}
