/*
 * Exposes the Inter font weights as Android typefaces. Each property read builds a new size-16
 * Forms Font from the file name and converts it with ToTypeface.
 */
using Android.Graphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Galralio.Droid.Extensions;

public static class Typefaces
{
    public static Typeface InterRegular => GetFont("inter_regular.ttf").ToTypeface();

    public static Typeface InterMedium => GetFont("inter_medium.ttf").ToTypeface();

    public static Typeface InterSemiBold => GetFont("inter_semibold.ttf").ToTypeface();

    public static Typeface InterBold => GetFont("inter_bold.ttf").ToTypeface();

    private static Font GetFont(string name)
    {
        return Font.OfSize(name, 16);
    }
}
