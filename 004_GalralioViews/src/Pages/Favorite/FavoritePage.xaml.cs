/*
 * Shows the favorites page for the "search/favorites" route and tints its Lottie loading animation
 * with TextBlue, at construction and on each theme change.
 */
using Galralio.Core.Common;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Favorite;
using Galralio.Plugin.Lottie;
using Galralio.Views.Base;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Favorite
{
    [PagePresentation(typeof(FavoritePageViewModel),
        "search/favorites")]
    public partial class FavoritePage : ToolbarContentPage<FavoritePageViewModel>
    {
        public FavoritePage() : base(false)
        {
            InitializeComponent();
            // Runs after InitializeComponent, which creates LottieView.
            SetLoadingColor();
        }

        protected override void ThemeChanged(OSAppTheme theme)
        {
            base.ThemeChanged(theme);

            // Runs after the base handler so the tint follows the new theme.
            SetLoadingColor();
        }
        
        public void SetLoadingColor()
        {
            var color = CoreColors.TextBlue;
                
            // One Color entry on key path "**" recolours every matching layer.
            LottieView.CustomProperties = new LottieCustomAnimationProperty[]
            {
                new LottieCustomAnimationProperty(LottieAnimationPropertyType.Color,
                    "**", color.R / 255f, color.G / 255f, color.B / 255f)
            };
        }
    }
}
