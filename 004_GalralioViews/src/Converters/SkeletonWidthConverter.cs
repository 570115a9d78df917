using System;
using System.Globalization;
using Xamarin.Forms;

namespace Galralio.Views.Converters
{
#pragma warning disable 618
    /// <summary>
    /// Width of a skeleton placeholder: the bound width times the fraction given as parameter (the whole width without one).
    /// </summary>
    public class SkeletonWidthConverter : IValueConverter
#pragma warning restore 618
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var width = value == null ? 0 : System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
            var fraction = parameter == null ? 1 : System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture);

            return width * fraction;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
