// Stand-in for Her.Controls' status bar helpers: the colour a page asks for its status bar is kept
// on the page (the host has no status bar to paint), and an element's shown background colour is
// found up its parents.
using Xamarin.Forms;

namespace Her.Controls
{
    public static class StatusBarExtensions
    {
        public static readonly BindableProperty StatusBarColorProperty =
            BindableProperty.CreateAttached("StatusBarColor", typeof(Color), typeof(StatusBarExtensions), Color.Default);

        public static void SetStatusBar(this Page page, Color color) => page.SetValue(StatusBarColorProperty, color);

        public static Color GetStatusBar(this Page page) => (Color)page.GetValue(StatusBarColorProperty);

        /// <summary>The element's own background colour, or the first one set on its parents.</summary>
        public static Color GetBackgroundColor(this VisualElement element)
        {
            for (Element current = element; current != null; current = current.Parent)
            {
                if (current is VisualElement visual && visual.BackgroundColor != Color.Default)
                {
                    return visual.BackgroundColor;
                }
            }

            return Color.Default;
        }
    }
}
