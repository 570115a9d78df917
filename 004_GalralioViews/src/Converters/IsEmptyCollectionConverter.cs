/*
 * Returns the negation of IsNotEmptyCollectionConverter for the same arguments, so the two
 * converters always give opposite answers.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Galralio.Views.Converters
{
#pragma warning disable 618
    /// <summary>
    /// True for null, a non-collection or an enumerable without items.
    /// </summary>
    public class IsEmptyCollectionConverter : IValueConverter
#pragma warning restore 618
    {
        private static readonly IsNotEmptyCollectionConverter IsNotEmpty = new IsNotEmptyCollectionConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The result is unboxed as bool, so the other converter must return a bool, or the
            // cast throws.
            return !(bool)IsNotEmpty.Convert(value, targetType, parameter, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
