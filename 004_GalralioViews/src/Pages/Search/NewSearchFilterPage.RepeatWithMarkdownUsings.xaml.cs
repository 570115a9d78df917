using System.Reactive.Linq;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.Filter;
using ReactiveUI;
using Galralio.Localization;
using Galralio.Views.Base;
using Galralio.Views.Extensions;
using Galralio.Tablet;
using Galralio.Views.Extensions.Effects.Behaviors;
using Galralio.Views.Extensions.Effects.Behaviors.MaterialDesign;
using Galralio.Views.Renderers.Markdown;
using Galralio.Views.Renderers.Markdown.RubricSelect;
using Galralio.Views.Renderers.Markdown.Text;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Search
{
    [PagePresentation(typeof(NewSearchFilterPageViewModel))]
    public partial class NewSearchFilterPage : ToolbarContentPage<NewSearchFilterPageViewModel>
    {
    }
}
