/*
 * Builds the page from its XAML and then sets the hint image height from the screen width, so the
 * image keeps a fixed proportion at any display size.
 */
using Galralio.Common.Helpers;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Tariffs.EcoOffer;
using Galralio.Views.Base;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Tariffs.EcoOffer
{
    [PagePresentation(typeof(AttachDorviraIdPageViewModel), "attach-avitoid")]
    public partial class AttachDorviraIdPage : ToolbarContentPage<AttachDorviraIdPageViewModel>
    {
        private const double AspectRatio = 0.8343;
        private const double HorizontalMargin = 32;

        public AttachDorviraIdPage() : base(false)
        {
            // Must run first, because it creates HintImage from the XAML.
            InitializeComponent();
            // For example, a width of 400 gives (400 − 32) × 0.8343 ≈ 307.
            HintImage.HeightRequest = (DisplayHelper.Width - HorizontalMargin) * AspectRatio;
        }
    }
}
