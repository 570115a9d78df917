/*
 * A navigation toolbar built on a Grid that exposes five bindable properties and forwards each new
 * value into a named element from its XAML. The menu and title views become content of their
 * hosts, and the back command is attached as a touch-effect command. One flag shows or hides the
 * title row and its bottom separator, and the opacity value applies only to the background layer.
 * The named elements are created by InitializeComponent, so the change handlers depend on the
 * constructor having run first.
 */
using System.Windows.Input;
using Galralio.Common.Helpers;
using Galralio.Extensions.Forms;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FadingToolbar : Grid {
        /// <summary>
        /// Each property is paired with an instance handler chosen by the selector, and that
        /// handler receives the old and new values; all five default to one-way binding.
        /// </summary>
        public static readonly BindableProperty MenuOptionsProperty =
            BindableObjectExtensions.Create<View, FadingToolbar>(nameof(MenuOptions),
                                                                 c => c.OnMenuOptionsChanged,
                                                                 defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty BackCommandProperty =
            BindableObjectExtensions.Create<ICommand, FadingToolbar>(nameof(BackCommand),
                                                                     c => c.OnBackCommandChanged,
                                                                     defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Defaults to false.
        /// </summary>
        public static readonly BindableProperty TitleVisibleProperty =
            BindableObjectExtensions.Create<bool, FadingToolbar>(nameof(TitleVisible),
                                                                 c => c.OnTitleVisibleChanged,
                                                                 false,
                                                                 BindingMode.OneWay);

        public static readonly BindableProperty TitleProperty =
            BindableObjectExtensions.Create<View, FadingToolbar>(nameof(View),
                                                                 c => c.OnTitleChanged,
                                                                 defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Defaults to 0. Raising it toward 1 fades in only the background layer, since the handler
        /// sets no other element's opacity.
        /// </summary>
        public static readonly BindableProperty BackgroundOpacityProperty =
            BindableObjectExtensions.Create<double, FadingToolbar>(nameof(BackgroundOpacity),
                                                                   c => c.OnBackgroundOpacityChanged,
                                                                   0,
                                                                   BindingMode.OneWay);

        public View MenuOptions {
            get => (View)GetValue(MenuOptionsProperty);
            set => SetValue(MenuOptionsProperty, value);
        }

        public ICommand BackCommand {
            get => (ICommand)GetValue(BackCommandProperty);
            set => SetValue(BackCommandProperty, value);
        }

        public bool TitleVisible {
            get => (bool)GetValue(TitleVisibleProperty);
            set => SetValue(TitleVisibleProperty, value);
        }

        public View Title {
            get => (View)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public double BackgroundOpacity {
            get => (double)GetValue(BackgroundOpacityProperty);
            set => SetValue(BackgroundOpacityProperty, value);
        }

        public FadingToolbar() {
            InitializeComponent();
        }

        private void OnMenuOptionsChanged(View oldValue, View newValue) {
            MenuOptionsControl.Content = newValue;
        }

        private void OnBackCommandChanged(ICommand oldValue, ICommand newValue) {
            // Attaches the command to the touch effect on BackFrame, so tapping the frame runs it.
            // A null value is passed through unchanged.
            TouchEffect.SetCommand(BackFrame, newValue);
        }

        private void OnTitleVisibleChanged(bool oldValue, bool newValue) {
            // A single chained assignment drives both elements, so the separator never shows
            // without the title row.
            NavigationBarBottomSeparator.IsVisible = TitleLabelGrid.IsVisible = newValue;
        }

        private void OnTitleChanged(View oldValue, View newValue) {
            TitleContent.Content = newValue;
        }

        private void OnBackgroundOpacityChanged(double oldValue, double newValue) {
            // The value is not clamped to 0..1 here; it is copied directly onto the background
            // element.
            BackgroundNavigationBar.Opacity = newValue;
        }
    }
}
