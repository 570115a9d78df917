/*
 * A Picker that adds a bindable placeholder text and a placeholder colour. The class only stores
 * these two values and draws nothing with them itself.
 */
using Galralio.Core.Common;
using Galralio.Core.Extensions;
using Galralio.Extensions.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Galralio.Views.Controls;

[Preserve(AllMembers = true)]
public class CustomPicker : Picker
{
    /// <summary>
    /// Starts as null and binds one-time, so later changes in a bound source do not reach the
    /// picker.
    /// </summary>
    public static readonly BindableProperty PlaceholderProperty = BindableObjectExtensions
        .Create<string, CustomPicker>(nameof(Placeholder), null, null, BindingMode.OneTime);

    /// <summary>
    /// Defaults to gray and is also bound one-time.
    /// </summary>
    public static readonly BindableProperty PlaceholderColorProperty = BindableProperty
        .Create(nameof(PlaceholderColor), typeof(Color), typeof(CustomPicker), Xamarin.Forms.Color.Gray,
            BindingMode.OneTime);

    public string Placeholder
    {
        get => (string)GetValue(PlaceholderProperty);
        set => SetValue(PlaceholderProperty, value);
    }

    public Color PlaceholderColor
    {
        get => (Color)GetValue(PlaceholderColorProperty);
        set => SetValue(PlaceholderColorProperty, value);
    }
}
