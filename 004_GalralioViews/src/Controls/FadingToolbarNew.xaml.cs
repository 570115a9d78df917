/*
 * Pushes each bindable property's new value straight into a named element of the XAML layout
 * through its change callback. The menu options and title views become the content of host
 * controls. The back command is attached as a touch command on the back frame. The title flag
 * shows or hides the title grid together with the bottom separator. One opacity value cross-fades
 * the bar background against the back button's backdrop and switches the back icon's effect once
 * the bar is fully shown.
 */
using System.Windows.Input;
using Galralio.Common.Helpers;
using Galralio.Core.Common;
using Galralio.Extensions.Forms;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FadingToolbarNew
    {
        public static readonly BindableProperty MenuOptionsProperty =
            BindableObjectExtensions.Create<View, FadingToolbarNew>(nameof(MenuOptions), c => c.OnMenuOptionsChanged);

        public static readonly BindableProperty BackCommandProperty =
            BindableObjectExtensions.Create<ICommand, FadingToolbarNew>(nameof(BackCommand), c => c.OnBackCommandChanged);

        public static readonly BindableProperty TitleVisibleProperty =
            BindableObjectExtensions.Create<bool, FadingToolbarNew>(nameof(TitleVisible), c => c.OnTitleVisibleChanged, false);

        public static readonly BindableProperty TitleProperty =
            BindableObjectExtensions.Create<View, FadingToolbarNew>(nameof(View), c => c.OnTitleChanged);

        public static readonly BindableProperty BackgroundOpacityProperty =
            BindableObjectExtensions.Create<double, FadingToolbarNew>(nameof(BackgroundOpacity), c => c.OnBackgroundOpacityChanged, 0);
        
        public FadingToolbarNew()
        {
            InitializeComponent();
        }

        public View MenuOptions
        {
            get => (View) GetValue(MenuOptionsProperty);
            set => SetValue(MenuOptionsProperty, value);
        }
        
        public ICommand BackCommand
        {
            get => (ICommand) GetValue(BackCommandProperty);
            set => SetValue(BackCommandProperty, value);
        }
        
        public bool TitleVisible
        {
            get => (bool) GetValue(TitleVisibleProperty);
            set => SetValue(TitleVisibleProperty, value);
        }

        public View Title
        {
            get => (View) GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public double BackgroundOpacity
        {
            get => (double) GetValue(BackgroundOpacityProperty);
            set => SetValue(BackgroundOpacityProperty, value);
        }

        private void OnMenuOptionsChanged(View oldValue, View newValue)
        {
            // Passing null clears the host, leaving no menu options shown.
            MenuOptionsControl.Content = newValue;
        }
        
        private void OnBackCommandChanged(ICommand oldValue, ICommand newValue)
        {
            // Setting the command on the back frame replaces any earlier one, so the previous
            // command stops receiving taps.
            TouchEffect.SetCommand(BackFrame, newValue);
        }
        
        private void OnTitleVisibleChanged(bool oldValue, bool newValue)
        {
            // Both elements share one flag, so the separator is only visible while the title grid
            // is.
            TitleLabelGrid.IsVisible = newValue;
            NavigationBarBottomSeparator.IsVisible = newValue;
        }
        private void OnTitleChanged(View oldValue, View newValue)
        {
            TitleContent.Content = newValue;
        }
        
        private void OnBackgroundOpacityChanged(double oldValue, double newValue)
        {
            BackgroundNavigationBar.Opacity = newValue;
            // The two opacities always sum to 1. For example, at 0.3 the bar shows at 0.3 and the
            // back backdrop at 0.7.
            BackBackgroundImage.Opacity = 1 - newValue;
            // The flag is true only when opacity equals exactly 1, so a value such as 0.999 still
            // counts as not fully shown.
            BackBackgroundImage.AnimateBlurEffectChange(BackImage, newValue == 1, CoreColors.TextPrimary, CoreColors.ConstantWhite);
        }
    }
}
