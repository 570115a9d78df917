/*
 * Xamarin.Forms page shown for TestLottiePageViewModel; it loads its XAML layout and resizes a
 * keyboard spacer row.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.UiKit;
using Galralio.Views.Base;
using Xamarin.Forms;

namespace Galralio.Views.Pages.UiKit
{
    [PagePresentation(typeof(TestLottiePageViewModel))]
    public partial class TestLottiePage : ToolbarContentPage<TestLottiePageViewModel>
    {
        public TestLottiePage() : base(false)
        {
            InitializeComponent();
        }

        protected override void SetKeyboardCompensation(double height)
        {
            // Spacer gets the keyboard height minus 54, never negative: 300 gives 246, and 40
            // gives 0.
            KeyBoardCompensation.Height = new GridLength(height > 54 ? height - 54 : 0);
        }
    }
}
