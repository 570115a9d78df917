/*
 * Write-only setters that forward Thickness values into the inherited true, false and fallback
 * slots.
 */
using Xamarin.Forms;

namespace Galralio.Views.Converters
{
    public class BoolToThicknessParameter : BoolToObjectParameter
    {
        public Thickness? TrueThickness { set => TrueValue = value; }

        public Thickness? FalseThickness { set => FalseValue = value; }

        public object FallbackThickness { set => FallbackValue = value; }
    }
}
