/*
 * Reports whether the bound value is an enumerable with at least one element; it works one way
 * only.
 */
using System;
using System.Collections;
using System.Globalization;
using Galralio.Core.Common;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base;
using Galralio.Extensions.Forms;
using Galralio.Plugin.PlatformHelper;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace Galralio.Views.Converters
{
#pragma warning disable 618
    public class IsNotEmptyCollectionConverter : IValueConverter
#pragma warning restore 618
    {
        public object Convert(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            // Null and any value that is not IEnumerable give false. A string also implements
            // IEnumerable, so it is counted by its characters.
            return value is IEnumerable enumerable && enumerable.Count() > 0;
        }

        public object ConvertBack(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
