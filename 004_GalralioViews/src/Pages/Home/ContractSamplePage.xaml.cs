/*
 * Declares a compiled-XAML page tied to ContractSamplePageViewModel and registered under the route
 * key "contract-sample", with its layout coming from the paired XAML file.
 */
using Galralio.Common.Helpers;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Home;
using Galralio.Views.Base;
using Xamarin.Forms.Xaml;
using PagePresentationAttribute = Galralio.Core.Navigation.Attributes.PagePresentationAttribute;

namespace Galralio.Views.Pages.Home
{
    [PagePresentation(typeof(ContractSamplePageViewModel), new[] { "contract-sample" })]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContractSamplePage: ToolbarContentPage<ContractSamplePageViewModel>
    {
        public ContractSamplePage()
            : base(false)
        {
            // Builds the controls declared in the paired XAML, so code that reaches named elements
            // must run after this call.
            InitializeComponent();
        }
    }
}
