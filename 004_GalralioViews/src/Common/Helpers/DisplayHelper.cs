using System;
using Galralio.Core.Common.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Galralio.Common.Helpers
{
    /// <summary>
    /// Screen metrics the layouts read: size, safe areas and keyboard height, kept here and in
    /// CoreDisplayHelper. The platform reports safe areas and the keyboard; Changed tells pages.
    /// </summary>
    public static class DisplayHelper
    {
        private const double Margin = 16d;
        private const double PopupMargin = 8d;

        public static event EventHandler Changed;

        public static double Width => CoreDisplayHelper.Width;

        public static double Height => CoreDisplayHelper.Height;

        public static double TopSafeArea { get; private set; }

        public static double BottomSafeArea { get; private set; }

        public static double KeyboardHeight { get; private set; }

        public static double DefaultHeightTabBar => 56d;

        public static GridLength DefaultHeightTabLength => new GridLength(DefaultHeightTabBar);

        public static double DefaultHeightTabBarWithSafeArea => DefaultHeightTabBar + BottomSafeArea;

        public static double BottomSafeAreaWithMargin => BottomSafeArea + Margin;

        public static double BottomSafeAreaWithPopupMargin => BottomSafeArea + PopupMargin;

        public static Thickness BottomSafeAreaMargin => new Thickness(0, 0, 0, BottomSafeArea);

        // At least the usual margin, also on screens without a bottom safe area.
        public static Thickness BottomSafeAreaMarginAlways => new Thickness(0, 0, 0, Math.Max(BottomSafeArea, Margin));

        public static Thickness PopupBottomSafeArea => new Thickness(0, 0, 0, BottomSafeAreaWithPopupMargin);

        public static double WidthWithMargin => Width - 2 * Margin;

        // Car photos are shown 4:3 across the screen width.
        public static double CardImagesHeight => Width * 3d / 4d;

        /// <summary>Takes the screen size, in device-independent units, from the main display.</summary>
        public static void Init()
        {
            var info = DeviceDisplay.MainDisplayInfo;
            var density = info.Density > 0 ? info.Density : 1d;
            CoreDisplayHelper.Width = info.Width / density;
            CoreDisplayHelper.Height = info.Height / density;
            Changed?.Invoke(null, EventArgs.Empty);
        }

        /// <summary>Takes the top and bottom safe areas the platform reports.</summary>
        public static void Init(double top, double bottom)
        {
            TopSafeArea = top;
            BottomSafeArea = bottom;
            CoreDisplayHelper.BottomSafeArea = (int)bottom;
            Changed?.Invoke(null, EventArgs.Empty);
        }

        public static void SetKeyboardHeight(double height)
        {
            KeyboardHeight = height;
            Changed?.Invoke(null, EventArgs.Empty);
        }
    }

    /// <summary>Layout direction of the app's text, as the device sets it.</summary>
    public static class UIHelper
    {
        public static FlowDirection FlowDirection => Device.FlowDirection;
    }
}
