/*
 * Converts System.Drawing colors, hex strings and Xamarin.Forms colors to Android colors, and
 * builds the checkbox tint list from the shared core colors.
 */
using System.Drawing;
using Android.Content.Res;
using Galralio.Core.Common;
using Xamarin.Forms.Platform.Android;

namespace Galralio.Droid.Extensions;

public static class ColorExtensions
{
    public static Android.Graphics.Color ToPlatform(this Color color)
    {
        // ToArgb packs alpha, red, green and blue into one int, which the Android Color
        // constructor reads in the same order.
        var value = color.ToArgb();
        return new Android.Graphics.Color(value);
    }

    public static Android.Graphics.Color ToPlatform(this string hex)
    {
        var color = global::Xamarin.Forms.Color.FromHex(hex);
        return color.ToPlatform();
    }

    public static Android.Graphics.Color ToPlatform(this global::Xamarin.Forms.Color color)
    {
        return color.ToAndroid();
    }

 

    public static ColorStateList CheckBoxTintList
    {
        get
        {
            // State sets are matched in order and the first match wins. Disabled gives BorderForm
            // at alpha 127; otherwise checked gives BgControlMasterPrimary and unchecked gives
            // BorderForm. Each read builds a new list.
            return new ColorStateList(
                new int[][]
                {
                    new int[]
                    {
                        -global::Android.Resource.Attribute.StateEnabled
                    },
                    new int[]
                    {
                        global::Android.Resource.Attribute.StateChecked
                    },
                    new int[]
                    {
                        -global::Android.Resource.Attribute.StateChecked
                    }
                },
                new int[]
                {
                    Color.FromArgb(127, CoreColors.BorderForm).ToArgb(),
                    CoreColors.BgControlMasterPrimary.ToArgb(),
                    CoreColors.BorderForm.ToArgb()
                });
        }
    }
}
