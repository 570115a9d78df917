/*
 * Converts between System.Drawing.Color, whose channels run from 0 to 255, and
 * Xamarin.Forms.Color, whose channels run from 0 to 1, in both directions.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Color = System.Drawing.Color;

namespace Galralio.Views.Converters;

public class SystemColorToNullableColorConverter : IValueConverter
{
    #region Реализация IValueConverter

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // In either direction, a value of the wrong colour type gives null.
        if (value is not Color frmColor)
        {
            return null;
        }

        // Each channel is divided by 255, so 255 becomes 1.0 and 0 becomes 0.0.
        double r = frmColor.R / 255f;
        double g = frmColor.G / 255f;
        double b = frmColor.B / 255f;
        double a = frmColor.A / 255f;

        return Xamarin.Forms.Color.FromRgba(r, g, b, a);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is not Xamarin.Forms.Color swColor)
        {
            return null;
        }

        // Multiplying by 255 and casting to int truncates the result, so an alpha of 0.5 gives
        // 127.5, which becomes 127 and not 128.
        int a = (int) (swColor.A * 255);
        int r = (int) (swColor.R * 255);
        int g = (int) (swColor.G * 255);
        int b = (int) (swColor.B * 255);

        return Color.FromArgb(a, r, g, b);
    }

    #endregion
}
