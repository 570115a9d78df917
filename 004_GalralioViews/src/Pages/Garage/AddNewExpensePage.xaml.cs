/*
 * Code-behind for a page bound to AddNewExpensePageViewModel that builds its XAML content and puts
 * focus on the input field each time the page appears.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Garage;
using Galralio.Views.Base;
using Galralio.Views.Controls.UiKit.Inputs.Fields;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Garage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [PagePresentation(typeof(AddNewExpensePageViewModel))]
    public partial class AddNewExpensePage : ToolbarContentPage<AddNewExpensePageViewModel>
    {
        public AddNewExpensePage() : base(false)
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs after base.OnAppearing, so the user can type immediately without tapping the
            // field.
            InputEntry.Focus();
        }
    }
}
