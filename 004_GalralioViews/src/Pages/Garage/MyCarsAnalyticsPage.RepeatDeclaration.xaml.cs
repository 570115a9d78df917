using Galralio.Core.ViewModels.Garage;
using ReactiveUI;
using ReactiveUI.XamForms;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Garage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyCarsAnalyticsPage : Base.ToolbarContentPage<MyCarsAnalyticsPageViewModel>
    {
    }
}
