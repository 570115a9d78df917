/*
 * Formats a count with its noun through ToDeclensionWithValue, and otherwise returns the value's
 * own text.
 */
using System;
using System.Globalization;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Xamarin.Forms;

namespace Galralio.Views.Converters
{
#pragma warning disable 618
    /// <summary>
    /// A count with its noun in the declension the parameter names (DeclensionsEnum), e.g. "5 проверок".
    /// </summary>
    public class DeclensionConverter : IValueConverter
#pragma warning restore 618
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter must be a boxed DeclensionsEnum value; a string parameter fails the
            // pattern, so the value comes back as plain text, and a null value gives null.
            if (value == null || !(parameter is DeclensionsEnum declension))
            {
                return value?.ToString();
            }

            return System.Convert.ToInt32(value, CultureInfo.InvariantCulture).ToDeclensionWithValue(declension);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
