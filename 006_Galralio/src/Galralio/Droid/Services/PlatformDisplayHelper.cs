/*
 * Tracks the window's system-bar and keyboard insets on Android and pushes changes to the shared
 * DisplayHelper state and the current page. The singleton is registered as the insets listener on
 * the activity's content view. Each insets dispatch updates the keyboard height. When the
 * system-bar insets differ from the cached safe area, it also reinitializes DisplayHelper and
 * notifies App.CurrentPage. Until the first dispatch, the cached safe area comes from the system's
 * status-bar and navigation-bar dimension resources.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using AndroidX.AppCompat.App;
using AndroidX.Core.Graphics;
using AndroidX.Core.View;
using Galralio.Common.Helpers;
using Galralio.Core;
using Galralio.Core.Enums;
using Galralio.Core.Services.Platform;
using Galralio.Droid.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms.Internals;
using Application = Android.App.Application;
using String = System.String;
using Thickness = Xamarin.Forms.Thickness;

namespace Galralio.Droid.Services
{
    [Android.Runtime.Preserve(AllMembers = true)]
    public class PlatformDisplayHelper : Java.Lang.Object, IOnApplyWindowInsetsListener, IPlatformDisplayHelper
    {
        private InputMethodManager inputMethodManager;
        /// <summary>
        /// True while the keyboard counts as shown, so the hide notification is sent once when the
        /// IME disappears rather than on every dispatch.
        /// </summary>
        private bool isKeyboardShowh;
        /// <summary>
        /// The last safe area reported, in dp. It suppresses repeated notifications and is what
        /// GetSafeArea returns.
        /// </summary>
        private Thickness currentSafeArea;
        private StatusBarStyle? previousTone;

        private PlatformDisplayHelper()
        {
            currentSafeArea = GetDefaultSafeArea();
        }

        public static PlatformDisplayHelper Instance { get; } = new();

        public (double, double) GetSafeArea()
        {
            double bottom;
            double top;
            (_, top, _, bottom) = currentSafeArea;

            // Only top and bottom are returned from the cache; left and right are dropped.
            return (top, bottom);
        }

        public void SetOnApplyWindowInsetsListener(AppCompatActivity activity)
        {
            // Listening on the android.R.id.content view makes insets dispatched to the activity's
            // content reach OnApplyWindowInsets.
            var content = (ViewGroup)activity.FindViewById(Window.IdAndroidContent);
            ViewCompat.SetOnApplyWindowInsetsListener(content, this);
        }

        public void SetStatusBarStyle(StatusBarStyle style)
        {
            var window = MainActivity.CurrentActivity?.Window;

            if (window == null)
            {
                return;
            }

            window.AddFlags(WindowManagerFlags.TranslucentStatus);
            // Dark style sets AppearanceLightStatusBars, which tells Android to draw dark
            // status-bar icons; any other style clears it.
            WindowCompat.GetInsetsController(window, window.DecorView).AppearanceLightStatusBars = style == StatusBarStyle.Dark;
        }

        public WindowInsetsCompat OnApplyWindowInsets(View v, WindowInsetsCompat insets)
        {
            // Refreshes the cached manager first, because the check below reads IsAcceptingText.
            GetInputMethodManager();

            var systemWindowInsets = insets.GetInsets(WindowInsetsCompat.Type.SystemBars());

            // The keyboard counts as shown only when the IME inset is visible and a view is
            // accepting text.
            if (inputMethodManager != null && inputMethodManager.IsAcceptingText && insets.IsVisible(WindowInsetsCompat.Type.Ime()))
            {
                isKeyboardShowh = true;
                var keyboardWindowInsets = insets.GetInsets(WindowInsetsCompat.Type.Ime());
                // The IME bottom inset includes the navigation bar, so the bar is subtracted. For
                // example, a 900 px IME inset over a 48 px bar gives 852 px, which FromDroidPixels
                // then converts to dp.
                var keyboardHeight = keyboardWindowInsets.Bottom - systemWindowInsets.Bottom;
                var keyboardHeightInDp = keyboardHeight.FromDroidPixels();
                DisplayHelper.SetKeyboardHeight(keyboardHeightInDp);

                App.CurrentPage?.OnApplyKeyboard(keyboardHeightInDp);
            }
            else if (isKeyboardShowh)
            {
                isKeyboardShowh = false;
                DisplayHelper.SetKeyboardHeight(0);

                App.CurrentPage?.OnApplyKeyboard(0);
            }

            var safeArea = new Thickness(
                systemWindowInsets.Left.FromDroidPixels(),
                systemWindowInsets.Top.FromDroidPixels(),
                systemWindowInsets.Right.FromDroidPixels(),
                systemWindowInsets.Bottom.FromDroidPixels());

            // Thickness compares by value, so identical insets on later dispatches skip
            // DisplayHelper.Init and the page callback.
            if (safeArea.Equals(currentSafeArea))
            {
                return insets;
            }

            double left;
            double bottom;
            double right;
            double top;
            (left, top, right, bottom) = safeArea;
            DisplayHelper.Init(top, bottom);
            App.CurrentPage?.OnSafeAreaChanged(safeArea);
            currentSafeArea = safeArea;

            // The insets are returned unconsumed, so child views still receive them.
            return insets;
        }

        private void GetInputMethodManager()
        {
            // Fetched again when the manager is null or its Java handle is zero, meaning the
            // wrapper has been disposed.
            if (inputMethodManager == null || inputMethodManager.Handle == IntPtr.Zero)
            {
                inputMethodManager = (InputMethodManager) Platform.CurrentActivity.GetSystemService(Activity.InputMethodService);
            }
        }

        private static Thickness GetDefaultSafeArea()
        {
            Context context = Application.Context;
            var windowManager = context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
            Display display = windowManager?.DefaultDisplay;

            var realMetrics = new DisplayMetrics();
            display?.GetRealMetrics(realMetrics);

            var metrics = new DisplayMetrics();
            display?.GetMetrics(metrics);

            Android.Content.Res.Resources resources = context.Resources;

            if (resources == null)
            {
                // Without resources, the all-zero default Thickness becomes the starting safe
                // area.
                return default;
            }

            float statusBarHeight = 0;
            var statusBarId = resources.GetIdentifier("status_bar_height", "dimen", "android");
            // GetIdentifier returns 0 when a resource is not found, so a missing dimension leaves
            // the height at 0.
            if (statusBarId > 0)
            {
                statusBarHeight = resources.GetDimension(statusBarId).FromDroidPixels(context);
            }

            float navigationBarHeight = 0;
            var navBarId = resources.GetIdentifier("navigation_bar_height", "dimen", "android");
            if (navBarId > 0)
            {
                navigationBarHeight = resources.GetDimension(navBarId).FromDroidPixels(context);
            }

            var hasNavBar = false;
            var id = resources.GetIdentifier("config_showNavigationBar", "bool", "android");
            if (id > 0)
            {
                hasNavBar = resources.GetBoolean(id);
            }

            // The navigation-bar height counts only when config_showNavigationBar exists and is
            // true; left and right always start at 0.
            return new Thickness(0, statusBarHeight, 0, hasNavBar ? navigationBarHeight : 0);
        }
    }
}
