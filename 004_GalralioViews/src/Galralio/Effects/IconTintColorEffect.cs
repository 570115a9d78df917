using System.Linq;
using Xamarin.Forms;

namespace Galralio.Effects;

/// <summary>
/// Attached TintColor for icons (images): setting it attaches the platform's IconTintColorEffect,
/// which tints the icon; clearing it back to Default removes the effect.
/// </summary>
public class IconTintColorEffect : RoutingEffect
{
    public static readonly BindableProperty TintColorProperty = BindableProperty.CreateAttached(
        "TintColor", typeof(Color), typeof(IconTintColorEffect), Color.Default, BindingMode.OneWay, propertyChanged: TryGenerateEffect);

    public IconTintColorEffect() : base("Galralio.Effects.IconTintColorEffect")
    {
    }

    public static Color GetTintColor(BindableObject bindable)
    {
        return (Color)bindable.GetValue(TintColorProperty);
    }

    public static void SetTintColor(BindableObject bindable, Color value)
    {
        bindable.SetValue(TintColorProperty, value);
    }

    private static void TryGenerateEffect(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is not VisualElement visualElement) return;

        // One effect while a tint is set: a tint animated frame by frame only changes the property,
        // which the effect reads, rather than replacing the effect each frame.
        var effect = visualElement.Effects.OfType<IconTintColorEffect>().FirstOrDefault();

        if ((Color)newValue == Color.Default)
        {
            if (effect != null)
            {
                visualElement.Effects.Remove(effect);
            }
        }
        else if (effect == null)
        {
            visualElement.Effects.Add(new IconTintColorEffect());
        }
    }
}
