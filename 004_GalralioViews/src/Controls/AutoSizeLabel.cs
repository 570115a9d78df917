/*
 * A single-line, vertically centred label that cuts overflowing text at its end, with a bindable
 * minimum font size that defaults to 8.
 */
using Xamarin.Forms;

namespace Galralio.Views.Controls
{
    public class AutoSizeLabel : Label
    {
        public AutoSizeLabel()
        {
            MaxLines = 1;
            VerticalTextAlignment = TextAlignment.Center;
            LineBreakMode = LineBreakMode.TailTruncation;
        }
        
        /// <summary>
        /// Lets XAML give named sizes as well as numbers.
        /// </summary>
        [TypeConverter(typeof(FontSizeConverter))]
        public double MinFontSize
        {
            get { return (double)GetValue(MinFontSizeProperty); }
            set { SetValue(MinFontSizeProperty, value); }
        }

        /// <summary>
        /// With OneTime, a binding reads its source once and ignores later changes.
        /// </summary>
        public static readonly BindableProperty MinFontSizeProperty = BindableProperty.Create(nameof(MinFontSize), typeof(double), typeof(AutoSizeLabel), 8.0, BindingMode.OneTime);
    }
}
