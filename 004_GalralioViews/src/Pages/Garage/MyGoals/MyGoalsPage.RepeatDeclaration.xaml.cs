using Galralio.Core.ViewModels.Garage.MyGoals;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Galralio.Core.Navigation.Attributes;
using Galralio.Views.Base;
using Galralio.Views.Pages.Garage.Items;
using Galralio.Views.Pages.Garage.MyGoals.States;
using ReactiveUI;
using System.Reactive.Disposables;
using System.Reactive.Linq;

namespace Galralio.Views.Pages.Garage.MyGoals
{
    [PagePresentation(typeof(MyGoalsPageViewModel), fields: new []{"garage-goals"})]
    public partial class MyGoalsPage : ToolbarContentPage<MyGoalsPageViewModel>
    {
    }
}
