/*
 * Code-behind for the car search results page: tints the Lottie loading animation with the shared
 * blue text colour when built and on every theme change, when it also asks the view model to
 * refresh the status bar colour.
 */
using System.Reactive.Disposables;
using Galralio.Core.Common;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search;
using Galralio.Plugin.Lottie;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Search
{
    [PagePresentation(typeof(SearchResultPageViewModel), "search/car", "delay-car")]
    public partial class SearchResultPage : Base.ToolbarContentPage<SearchResultPageViewModel>
    {
        public SearchResultPage() : base(false)
        {
            InitializeComponent();
            SetLoadingColor();
        }

        protected override void ThemeChanged(Xamarin.Forms.OSAppTheme theme)
        {
            base.ThemeChanged(theme);
            SetLoadingColor();
            // The null-conditional call skips the refresh if no view model is bound yet.
            ViewModel?.SetStatusBarColor();
        }

        public void SetLoadingColor()
        {
            var accentColor = CoreColors.TextBlue;
            // The "**" keypath targets all layers; only the red, green and blue channels are
            // passed, each divided by 255.
            var prop = new LottieCustomAnimationProperty(LottieAnimationPropertyType.ColorFilter,
                "**",
                new[]
                {
                    (float) accentColor.R / 255, (float) accentColor.G / 255, (float) accentColor.B / 255
                });
            LottieView.CustomProperties = new[] { prop };
        }
    }
}
