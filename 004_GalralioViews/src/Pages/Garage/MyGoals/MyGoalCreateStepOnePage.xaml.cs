/*
 * Code-behind for a XAML page, tied by its attribute to MyGoalCreateStepOnePageViewModel under the
 * key "garage-create-goal".
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Garage.MyGoals;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Garage.MyGoals
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [PagePresentation(typeof(MyGoalCreateStepOnePageViewModel), "garage-create-goal")]
    public partial class MyGoalCreateStepOnePage
    {
        public MyGoalCreateStepOnePage() : base(false)
        {
            // Builds the XAML-defined controls, which cannot be used before this call runs.
            InitializeComponent();
        }
    }
}
