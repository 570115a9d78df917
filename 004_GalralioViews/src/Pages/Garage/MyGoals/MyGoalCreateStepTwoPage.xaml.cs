/*
 * Code-behind for a Xamarin.Forms page that is linked to MyGoalCreateStepTwoPageViewModel by the
 * PagePresentation attribute and has its XAML compiled at build time.
 */
using Galralio.Core.ViewModels.Garage.MyGoals;
using Galralio.Views.Base;
using Galralio.Core.Navigation.Attributes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Garage.MyGoals
{
    [PagePresentation(typeof(MyGoalCreateStepTwoPageViewModel))]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyGoalCreateStepTwoPage : ToolbarContentPage<MyGoalCreateStepTwoPageViewModel>
    {
        public MyGoalCreateStepTwoPage() : base(false)
        {
            // Builds the page's visual tree from its XAML, so elements named in the XAML are null
            // until this call has run.
            InitializeComponent();
        }
    }
}
