/*
 * Declares a XAML-compiled page tied to FromReportsPageViewModel through the PagePresentation
 * attribute, and builds its layout on construction.
 */
using System.CodeDom.Compiler;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Garage.AddMyCar;
using Galralio.Views.Pages.CarChecks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Garage.AddMyCar;

[XamlCompilation(XamlCompilationOptions.Compile)]
[PagePresentation(typeof(FromReportsPageViewModel))]
public partial class FromReportsPage
{
    public FromReportsPage() : base(false)
    {
        // Loads the page's compiled XAML layout, so its named controls exist only after this call.
        InitializeComponent();
    }
}
