using Galralio.Common;
using Galralio.Common.Helpers;
using Galralio.Core.Common;
using Galralio.Core.Extensions;
using Galralio.Core.Interactions;
using Galralio.Core.Navigation;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.Resources;
using Galralio.Core.Services.Tracker;
using Galralio.Core.Services.Tracker.Events;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Core.ViewModels.Search.Filter.NearbyFilter;
using Galralio.Views.Base;
using Galralio.Views.Controls.UiKit.Buttons;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Search
{
    [PagePresentation(typeof(NewSearchFilterPageViewModel))]
    public partial class NewSearchFilterPage : ToolbarContentPage<NewSearchFilterPageViewModel>
    {
    }
}
