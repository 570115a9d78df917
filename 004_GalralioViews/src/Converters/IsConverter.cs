using Galralio.Views.Converter;

namespace Galralio.Views.Converters
{
    /// <summary>
    /// True when the value equals the parameter, compared as text so that XAML string parameters match
    /// enums and numbers: the first commit's IsEqualsConverter under the name the XAML uses.
    /// </summary>
    public class IsConverter : IsEqualsConverter
    {
    }
}
