using Xamarin.Forms;

namespace Galralio.Views.Base
{
    /// <summary>
    /// Typed reads of the app's resources for views built in code; a missing key throws.
    /// </summary>
    public static class ResourcesAccessor
    {
        public static Style Style(string key) => (Style)Application.Current.Resources[key];

        public static Color Color(string key) => (Color)Application.Current.Resources[key];
    }
}
