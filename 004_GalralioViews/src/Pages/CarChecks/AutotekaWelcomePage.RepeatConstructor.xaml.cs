/*
 * Supplies the parameterless constructor of the page class, which is marked with PagePresentation
 * for AutotekaWelcomePageViewModel; the constructor only builds the page's XAML content.
 */
using System.Reactive;
using System.Reactive.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Galralio.Core.Resources;
using Galralio.Core.ViewModels;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Checks;
using Galralio.Core.ViewModels.Checks.Car;
using Galralio.Core.ViewModels.Controls;
using Galralio.Core.Navigation.Attributes;
using Galralio.Views.Base;
using Galralio.Views.Controls;
using ReactiveUI;

namespace Galralio.Views.Pages.CarChecks
{
    [PagePresentation(typeof(AutotekaWelcomePageViewModel))]
    public partial class AutotekaWelcomePage
    {
        public AutotekaWelcomePage()
        {
            // Loads the page's XAML markup; elements named in that markup stay unset until this
            // runs, so any later setup using them must follow this call.
            InitializeComponent();
        }
    }
}
