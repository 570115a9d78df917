using System;
using System.Globalization;
using Xamarin.Forms;

namespace Galralio.Views.Converters
{
#pragma warning disable 618
    /// <summary>
    /// True when the value equals none of the parameter's items (an array or list, or a comma-separated string).
    /// </summary>
    public class IsNotOneOfConverter : IValueConverter
#pragma warning restore 618
    {
        private static readonly IsOneOfConverter IsOneOf = new IsOneOfConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)IsOneOf.Convert(value, targetType, parameter, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
