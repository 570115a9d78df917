/*
 * Converts a Xamarin.Forms TextAlignment into Android text alignment or gravity flags. Each method
 * is a plain switch with a fallback for values it does not list.
 */
using Android.Views;

namespace Galralio.Droid.Extensions;

public static class AlignmentExtensions
{
    internal static TextAlignment ToTextAlignment(this global::Xamarin.Forms.TextAlignment alignment)
    {
        // Start and any unlisted value fall back to ViewStart; End maps to ViewEnd.
        return alignment switch
        {
            global::Xamarin.Forms.TextAlignment.Center => TextAlignment.Center,
            global::Xamarin.Forms.TextAlignment.End => TextAlignment.ViewEnd,
            _ => TextAlignment.ViewStart,
        };
    }

    internal static GravityFlags ToHorizontalGravityFlags(this global::Xamarin.Forms.TextAlignment alignment)
    {
        return alignment switch
        {
            global::Xamarin.Forms.TextAlignment.Start => GravityFlags.Start,
            global::Xamarin.Forms.TextAlignment.Center => GravityFlags.CenterHorizontal,
            global::Xamarin.Forms.TextAlignment.End => GravityFlags.End,
            _ => GravityFlags.Start,
        };
    }

    internal static GravityFlags ToVerticalGravityFlags(this global::Xamarin.Forms.TextAlignment alignment)
    {
        // Center and any unlisted value give CenterVertical, so only Start and End move text to
        // the top or bottom.
        return alignment switch
        {
            global::Xamarin.Forms.TextAlignment.Start => GravityFlags.Top,
            global::Xamarin.Forms.TextAlignment.End => GravityFlags.Bottom,
            _ => GravityFlags.CenterVertical,
        };
    }
}
