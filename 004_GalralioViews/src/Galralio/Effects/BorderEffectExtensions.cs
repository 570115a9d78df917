using Xamarin.Forms;

namespace Galralio.Effects;

/// <summary>
/// The border settings of BorderEffect (and the icon tint of IconTintColorEffect), set on an
/// element in call form (view.SetBorderWidth(1), image.SetTintColor(color)).
/// </summary>
public static class BorderEffectExtensions
{
    public static void SetBorderRadius(this BindableObject bindable, CornerRadius value) => BorderEffect.SetBorderRadius(bindable, value);

    public static void SetBorderWidth(this BindableObject bindable, int value) => BorderEffect.SetBorderWidth(bindable, value);

    public static void SetBorderColor(this BindableObject bindable, Color value) => BorderEffect.SetBorderColor(bindable, value);

    public static void SetBackgroundContentColor(this BindableObject bindable, Color value) => BorderEffect.SetBackgroundContentColor(bindable, value);

    public static void SetTintColor(this BindableObject bindable, Color value) => IconTintColorEffect.SetTintColor(bindable, value);
}
