/*
 * Lets markup choose between arbitrary objects from a bool: the converter parameter carries a
 * true, a false and a fallback object, and Convert returns one of them. A non-bool value such as
 * null yields the fallback, which defaults to the false object.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Galralio.Views.Converters
{
#pragma warning disable 618
    public class BoolToObjectConverter : IValueConverter
#pragma warning restore 618
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if ((value is bool boolValue) && parameter is BoolToObjectParameter objParameter)
            {
                return boolValue ? objParameter.TrueValue : objParameter.FalseValue;
            }
            else if (parameter is BoolToObjectParameter param)
            {
                // Reached when the value is not a bool, for example null during binding setup.
                return param.FallbackValue;
            }

            // Without a BoolToObjectParameter as the parameter the result is null whatever the
            // value.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class BoolToObjectParameter
    {
        public object TrueValue { get; set; }

        public object FalseValue { get; set; }

        /// <summary>
        /// Kept apart from the property so that an unset fallback is resolved on each read,
        /// following FalseValue even when that is assigned after the fallback.
        /// </summary>
        private object fallbackValue;

        public object FallbackValue
        {
            get
            {
                return fallbackValue ?? FalseValue;
            }

            set
            {
                this.fallbackValue = value;
            }
        }
    }
}
