using System;
using System.Globalization;
using Xamarin.Forms;

namespace Galralio.Views.Converters
{
#pragma warning disable 618
    /// <summary>
    /// True when the flags enum value has the flag given as parameter (the flag itself or its name).
    /// </summary>
    public class FlagToBoolConverter : IValueConverter
#pragma warning restore 618
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Enum flags && parameter != null)
            {
                var flag = parameter as Enum ?? (Enum)Enum.Parse(flags.GetType(), parameter.ToString());

                return flags.HasFlag(flag);
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
