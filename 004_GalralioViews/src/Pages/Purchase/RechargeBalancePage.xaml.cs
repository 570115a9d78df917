/*
 * Xamarin.Forms page code-behind, tagged with its view model type, that loads its XAML-defined
 * layout on construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Galralio.Core.ViewModels.Purchase;
using Galralio.Core.Navigation.Attributes;

namespace Galralio.Views.Pages.Purchase;

[PagePresentation(typeof(RechargeBalancePageVM))]
public partial class RechargeBalancePage
{
    public RechargeBalancePage() : base(false)
    {
        // Builds the XAML-declared elements; named elements stay null until this call runs.
        InitializeComponent();
    }
}
