using Galralio.Core.Models.Dto;
using Galralio.Core.Helpers;
using Galralio.Core.ViewModels.Controls;
using Galralio.Core.ViewModels.Search;
using Galralio.Core.ViewModels.PostponedPublication;
using Galralio.Core.ViewModels.PostponedPublication.Items;
using Galralio.Core.ViewModels.Search.Items;
using Galralio.Resources;
using Galralio.Views.Controls;
using ReactiveUI;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.Markup;
using System.Reactive;

namespace Galralio.Views.Pages.PostponedPublication
{
    /// <summary>
    /// This declaration adds no members; the page derives from
    /// TransparentToolbarContentPage, typed to AdvertCarDetailsPageViewModel.
    /// </summary>
    public partial class AdvertCarDetailsPage : Views.Base.TransparentToolbarContentPage<AdvertCarDetailsPageViewModel>
    {

    }
}
