/*
 * Wraps a JSON string in a LottieJsonSource for binding, and reads the JSON back out of such a
 * source.
 */
using System;
using System.Globalization;
using Galralio.Plugin.Lottie;
using Xamarin.Forms;

namespace Galralio.Views.Converters;

public class LottieJsonConverter : IValueConverter
{
    /// <inheritdoc />
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Null, non-string and whitespace-only values give null, so no source is built from empty
        // JSON.
        if (value is not string str || string.IsNullOrWhiteSpace(str))
        {
            return null;
        }

        return new LottieJsonSource {Json = str};
    }

    /// <inheritdoc />
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Anything that is not a LottieJsonSource comes back as an empty string.
        return value is not LottieJsonSource source ? string.Empty : source.Json;
    }
}
