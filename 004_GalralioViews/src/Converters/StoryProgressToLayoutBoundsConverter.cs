using System;
using System.Globalization;
using Xamarin.Forms;

namespace Galralio.Views.Converters
{
#pragma warning disable 618
    public class StoryProgressToLayoutBoundsConverter : IValueConverter
#pragma warning restore 618
    {
        /// <summary>
        /// Story progress (0..1) to the bounds of the filled part of its progress bar, laid out like
        /// the bar behind it ("0,0.5,1,2" with WidthProportional): the width is the progress.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var progress = value is double d ? Math.Max(0, Math.Min(1, d)) : 0;

            return new Rectangle(0, 0.5, progress, 2);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
