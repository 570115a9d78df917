using System.Reactive;
using ReactiveUI;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Search
{
    [PagePresentation(typeof(SelectBrandPageViewModel))]
    public partial class SelectBrandPage : ToolbarContentPage<SelectBrandPageViewModel>
    {
    }
}
