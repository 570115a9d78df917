/*
 * Checks the value against each parameter item with IsEqualsConverter and returns true at the
 * first match; no items means false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Galralio.Views.Converter;
using Xamarin.Forms;

namespace Galralio.Views.Converters
{
#pragma warning disable 618
    /// <summary>
    /// True when the value equals one of the parameter's items (an array or list, or a comma-separated string).
    /// </summary>
    public class IsOneOfConverter : IValueConverter
#pragma warning restore 618
    {
        private static readonly IsEqualsConverter IsEqual = new IsEqualsConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Items(parameter).Any(item => (bool)IsEqual.Convert(value, targetType, item, culture));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The string test comes first because a string is itself an IEnumerable of chars; "A, B"
        /// becomes "A" and "B" after trimming, and a parameter that is neither string nor
        /// enumerable yields no items.
        /// </summary>
        private static IEnumerable<object> Items(object parameter) => parameter is string text
            ? text.Split(',').Select(item => (object)item.Trim())
            : (parameter as IEnumerable)?.Cast<object>() ?? Enumerable.Empty<object>();
    }
}
