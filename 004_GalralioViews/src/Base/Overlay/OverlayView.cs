/*
 * Generic overlay whose declared content is wrapped in a layout chosen by the overlay's appearance
 * type, and that layout then becomes the overlay's Content. The background and slide-line colors
 * are pushed into that layout when the content is set and again whenever they change. Color
 * changes made before any content exists are dropped by the null check but picked up from the
 * current property values once SetContent runs.
 */
using System.Reactive.Disposables;
using Galralio.Core.Common;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.ViewModels.Base;
using Galralio.Extensions.Forms;
using Xamarin.Forms;

namespace Galralio.Views.Base.Overlay
{
    /// <summary>
    /// The attribute routes XAML child content to OverlayContent, which triggers SetContent through
    /// its change callback.
    /// </summary>
    [ContentProperty(nameof(OverlayContent))]
    public class OverlayView<TViewModel> : BaseOverlay<TViewModel> where TViewModel : BaseOverlayVm
    {
        private readonly CompositeDisposable    _compositeDisposable = new CompositeDisposable();
        private          IOverlayContentLayout _overlayContentLayout;

        public static readonly BindableProperty OverlayContentProperty =
            BindableObjectExtensions.Create<View, OverlayView<TViewModel>>(propertyName: nameof(OverlayContent),
                                                                           propertyChanged: c => c.OnOverlayContentChanged,
                                                                           defaultBindingMode: BindingMode.OneTime);

        public View OverlayContent
        {
            get => GetValue(OverlayContentProperty) as View;
            set => SetValue(OverlayContentProperty, value);
        }

        public static readonly BindableProperty OverlayBackgroundColorProperty =
            BindableObjectExtensions.Create<Color, OverlayView<TViewModel>>(propertyName: "Toolbar",
                                                                           propertyChanged: c => c.OnOverlayBackgroundColorChanged,
                                                                           defaultValue: (Color)CoreColors.OverlayBackgroundColor,
                                                                           defaultBindingMode: BindingMode.OneTime);
        public Color OverlayBackgroundColor
        {
            get => (Color)GetValue(OverlayBackgroundColorProperty);
            set => SetValue(OverlayBackgroundColorProperty, value);
        }

        public static readonly BindableProperty SlideLineColorProperty =
            BindableObjectExtensions.Create<Color, OverlayView<TViewModel>>(propertyName: "Toolbar",
                                                                           propertyChanged: c => c.OnSlideLineColorChanged,
                                                                           defaultValue: (Color)CoreColors.OverlaySlideLineColor,
                                                                           defaultBindingMode: BindingMode.OneTime);

        public Color SlideLineColor
        {
            get => (Color)GetValue(SlideLineColorProperty);
            set => SetValue(SlideLineColorProperty, value);
        }

        public override void Dispose()
        {
            _compositeDisposable.Dispose();
            base.Dispose();
        }

        private void OnOverlayContentChanged(View oldvalue, View newvalue)
        {
            SetContent(newvalue);
        }

        private void OnOverlayBackgroundColorChanged(Color oldvalue, Color newvalue)
        {
            _overlayContentLayout?.SetOverlayBackgroundColor(newvalue);
        }

        private void OnSlideLineColorChanged(Color oldvalue, Color newvalue)
        {
            _overlayContentLayout?.SetSlideLineColor(newvalue);
        }

        /// <summary>
        /// A null view leaves the current layout and Content as they are. Each non-null view builds
        /// a new layout from the current Options. The cast requires every layout type returned by
        /// GetContentLayout to be a View.
        /// </summary>
        private void SetContent(View view)
        {
            if (view == null)
            {
                return;
            }

            _overlayContentLayout = GetContentLayout(Options);
            _overlayContentLayout.SetContent(view);
            _overlayContentLayout.SetOverlayBackgroundColor(OverlayBackgroundColor);
            _overlayContentLayout.SetSlideLineColor(SlideLineColor);

            Content = (View)_overlayContentLayout;
        }

        /// <summary>
        /// FullScreenTransparent uses the same full-page layout as FullScreen but passes a
        /// transparent color. Null options, or any unlisted appearance type, fall to the bottom
        /// layout, and null options are replaced with the default options there.
        /// </summary>
        private IOverlayContentLayout GetContentLayout(OverlayOptions options)
        {
            IOverlayContentLayout resultLayout;

            switch (options?.AppearanceType)
            {
                case (AppearanceType.FullScreen):
                    resultLayout = new FullPageOverlayLayout(options);
                    break;
                case AppearanceType.FullScreenTransparent:
                    resultLayout = new FullPageOverlayLayout(options, Color.Transparent);
                    break;
                case (AppearanceType.ButtonFillContentAndFitScreen):
                    resultLayout = new FillContentAndFitScreenButtonOverlayLayout(options);
                    break;
                default:
                    resultLayout = new BottomOverlayLayout(options ?? OverlayOptions.Default);
                    break;
            }

            return resultLayout;
        }
    }
}
