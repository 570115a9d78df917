/*
 * Turns a body colour id into a Forms colour; null gives Transparent.
 */
using System;
using System.Globalization;
using Galralio.Core.Common;
using Xamarin.Forms;

namespace Galralio.Views.Converters
{
#pragma warning disable 618
    /// <summary>
    /// A body colour id to the colour it shows (CoreColors.GetBodyColor).
    /// </summary>
    public class CarBodyColorConverter : IValueConverter
#pragma warning restore 618
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return Color.Transparent;
            }

            // The id is converted with the invariant culture, so an int or a numeric string such
            // as "3" both work, while a non-numeric string throws FormatException.
            var color = CoreColors.GetBodyColor(System.Convert.ToInt32(value, CultureInfo.InvariantCulture));

            // The colour is rebuilt channel by channel as a Xamarin.Forms colour.
            return Color.FromRgba(color.R, color.G, color.B, color.A);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
