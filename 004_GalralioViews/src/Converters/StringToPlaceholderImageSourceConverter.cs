/*
 * Builds an image source from a bound image path, with the converter parameter naming a local file
 * to show in its place.
 */
using System;
using System.Globalization;
using Galralio.Common.Forms;
using Xamarin.Forms;

namespace Galralio.Views.Converters;

public class StringToPlaceholderImageSourceConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // A new source is always returned, even for a null value, in which case Image is null.
        return new PlaceholderImageSource
        {
            Image = value?.ToString(),
            Placeholder = (FileImageSource) parameter?.ToString()
        };
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
