using Galralio.Common.Helpers;
using Xamarin.Forms;

namespace Galralio.Views.Base.Overlay
{
    /// <summary>
    /// Bottom sheet frame: a slide line on top, then the content with the usual side margins
    /// (DefaultEdgeMargin) and room for the bottom safe area (unless IgnoreSafeArea).
    /// </summary>
    public class BottomOverlayLayout : StackLayout, IOverlayContentLayout
    {
        private const double EdgeMargin = 16d;

        private readonly BoxView _slideLine;
        private readonly ContentView _contentHolder;

        public BottomOverlayLayout(OverlayOptions options)
        {
            Spacing = 0;
            VerticalOptions = LayoutOptions.End;

            _slideLine = new BoxView
            {
                WidthRequest = 36,
                HeightRequest = 4,
                CornerRadius = 2,
                Margin = new Thickness(0, 8),
                HorizontalOptions = LayoutOptions.Center
            };
            _contentHolder = new ContentView
            {
                Padding = new Thickness(
                    options?.DefaultEdgeMargin == true ? EdgeMargin : 0,
                    0,
                    options?.DefaultEdgeMargin == true ? EdgeMargin : 0,
                    options?.IgnoreSafeArea == true ? 0 : DisplayHelper.BottomSafeArea)
            };

            Children.Add(_slideLine);
            Children.Add(_contentHolder);
        }

        protected ContentView ContentHolder => _contentHolder;

        public void SetContent(View view) => _contentHolder.Content = view;

        public void SetOverlayBackgroundColor(Color color) => BackgroundColor = color;

        public void SetSlideLineColor(Color color) => _slideLine.Color = color;
    }

    /// <summary>
    /// Bottom sheet whose content fills the screen height it is given, so buttons at the end of the
    /// content stay on screen.
    /// </summary>
    public class FillContentAndFitScreenButtonOverlayLayout : BottomOverlayLayout
    {
        public FillContentAndFitScreenButtonOverlayLayout(OverlayOptions options) : base(options)
        {
            VerticalOptions = LayoutOptions.FillAndExpand;
            ContentHolder.VerticalOptions = LayoutOptions.FillAndExpand;
        }
    }

    /// <summary>
    /// Full page frame: the content over the whole holder below the top safe area (unless
    /// IgnoreSafeArea), on the overlay background or on a fixed one (the app's page showing through
    /// when it is transparent).
    /// </summary>
    public class FullPageOverlayLayout : ContentView, IOverlayContentLayout
    {
        private readonly Color? _fixedBackground;

        public FullPageOverlayLayout(OverlayOptions options, Color? background = null)
        {
            _fixedBackground = background;
            VerticalOptions = LayoutOptions.FillAndExpand;
            HorizontalOptions = LayoutOptions.FillAndExpand;
            HeightRequest = DisplayHelper.Height;
            Padding = new Thickness(0, options?.IgnoreSafeArea == true ? 0 : DisplayHelper.TopSafeArea, 0, 0);
            if (background.HasValue)
            {
                BackgroundColor = background.Value;
            }
        }

        public void SetContent(View view) => Content = view;

        public void SetOverlayBackgroundColor(Color color) => BackgroundColor = _fixedBackground ?? color;

        public void SetSlideLineColor(Color color)
        {
            // A full page has no slide line.
        }
    }
}
