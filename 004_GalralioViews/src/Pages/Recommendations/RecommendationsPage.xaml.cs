/*
 * Recommendations page on a toolbar content page typed to RecommendationsPageViewModel, with false
 * passed to the base constructor.
 */
using Galralio.Common.Helpers;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Recommendations;
using ReactiveUI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Recommendations
{
    [PagePresentation(typeof(RecommendationsPageViewModel), "recommendations")]
    public partial class RecommendationsPage : Base.ToolbarContentPage<RecommendationsPageViewModel>
    {
        public RecommendationsPage() : base(false)
        {
            // Xamarin.Forms generates InitializeComponent from the paired XAML file to build the
            // declared controls.
            InitializeComponent();
        }
    }
}
