using System.Reactive.Disposables;
using System.Reactive.Linq;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Garage;
using Galralio.Core.ViewModels.Garage.Items;
using Galralio.Localization;
using Galralio.Views.Base;
using Microsoft;
using ReactiveUI.Binding;
using ReactiveUI.XamForms;

namespace Galralio.Views.Pages.Garage
{
    [PagePresentation(typeof(MyCarsPageViewModel), new[] { "garage" })]
    public partial class MyCarsPage : ToolbarContentPage<MyCarsPageViewModel>
    {
    }
}
