/*
 * Displays MyGoalsPageViewModel on a toolbar page, paired by attribute with the "garage-goals"
 * key.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Garage.MyGoals;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Garage.MyGoals
{
    [PagePresentation(typeof(MyGoalsPageViewModel), "garage-goals")]
    public partial class MyGoalsPage : ToolbarContentPage<MyGoalsPageViewModel>
    {
        public MyGoalsPage()
            : base(false)
        {
            // Builds the controls declared in this page's XAML markup.
            InitializeComponent();
        }
    }
}
