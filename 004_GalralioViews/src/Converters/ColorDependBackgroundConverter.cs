/*
 * Chooses between two colors from the parameter based on how dark the bound color is, with an
 * optional override for exactly transparent input. Unless the value is a Color and the parameter a
 * ColorDependBackgroundParameter, the result is null; back-conversion throws
 * NotSupportedException.
 */
using System;
using System.Globalization;
using Galralio.Plugin.PlatformHelper;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace Galralio.Views.Converters
{
#pragma warning disable 618
    public class ColorDependBackgroundConverter : IValueConverter
#pragma warning restore 618
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if ((value is Color data) && parameter is ColorDependBackgroundParameter param)
            {
                // When ForTransparent is unset, a transparent color falls through to the
                // brightness test like any other color.
                if (Equals(data, Color.Transparent))
                {
                    if (param.ForTransparent.HasValue)
                    {
                        return param.ForTransparent;
                    }
                }

                // Channels run from 0 to 1, so the weighted sum times 255 spans 0 to 2550 and
                // anything below 500 counts as dark; alpha is ignored. Pure blue gives 255 and
                // takes ForDark, and pure red gives 510 and takes ForLight.
                return (data.R * 2d + data.G * 7d + data.B) * 255d < 500d
                    ? param.ForDark
                    : param.ForLight;
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class ColorDependBackgroundParameter
    {
        public Color? ForTransparent { get; set; }

        public Color ForDark { get; set; }

        public Color ForLight { get; set; }
    }
}
