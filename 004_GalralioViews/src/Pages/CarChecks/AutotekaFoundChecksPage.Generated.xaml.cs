using System.CodeDom.Compiler;
using System.Reactive.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Checks.Car;
using Galralio.Views.Base;
using ReactiveUI;
using ReactiveUI.XamForms;

namespace Galralio.Views.Pages.CarChecks
{
    [PagePresentation(typeof(AutotekaFoundChecksPageViewModel), new string[] { })]
    public partial class AutotekaFoundChecksPage : ToolbarContentPage<AutotekaFoundChecksPageViewModel>
    {
        [GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private Galralio.Views.Base.ToolbarContentPage<Galralio.Core.ViewModels.Checks.Car.AutotekaFoundChecksPageViewModel> page;

        private void __InitComponentRuntime()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(AutotekaFoundChecksPage));
            page = this.FindByName<Galralio.Views.Base.ToolbarContentPage<Galralio.Core.ViewModels.Checks.Car.AutotekaFoundChecksPageViewModel>>("page");
        }
    }
}
