using Galralio.Common;
using Galralio.Common.Extensions;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Search;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Services;
using Galralio.Views.Base;
using ReactiveUI;
using System.Reactive.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Search
{
    [PagePresentation(typeof(NewSearchFilterPageViewModel))]
    public partial class NewSearchFilterPage : ToolbarContentPage<NewSearchFilterPageViewModel>
    {
    }
}
