/*
 * Declares attached tooltip properties (tag text, padding and size) on TooltipEffect, which
 * resolves to a platform effect by id. Changing any of them makes sure the element carries one
 * TooltipEffect. Unlike BorderEffect, an instance already present is kept rather than replaced, so
 * later changes leave the attached effect in place.
 */
using System.Linq;
using Xamarin.Forms;

namespace Galralio.Effects;

public class TooltipEffect : RoutingEffect
{
    private const string TooltipTagName = "TooltipTag";
    private const string TooltipPaddingName = "TooltipPadding";
    private const string TooltipSizeName = "TooltipSize";

    /// <summary>
    /// The defaults are an empty tag, zero padding and Size.Zero. Changing any of them from these
    /// defaults triggers TryGenerateEffect.
    /// </summary>
    public static readonly BindableProperty TooltipTagProperty = BindableProperty.CreateAttached(
        TooltipTagName, typeof(string), typeof(TooltipEffect), string.Empty, BindingMode.OneWay, propertyChanged: TryGenerateEffect);
    
    public static readonly BindableProperty TooltipPaddingProperty = BindableProperty.CreateAttached(
        TooltipPaddingName, typeof(Thickness), typeof(TooltipEffect), new Thickness(0), BindingMode.OneWay, propertyChanged: TryGenerateEffect);
    
    public static readonly BindableProperty TooltipSizeProperty = BindableProperty.CreateAttached(
        TooltipSizeName, typeof(Size), typeof(TooltipEffect), Size.Zero, BindingMode.OneWay, propertyChanged: TryGenerateEffect);

    public TooltipEffect() : base("Galralio.Effects.TooltipEffect")
    {
    }

    public static string GetTooltipTag(BindableObject view)
    {
        return (string)view.GetValue(TooltipTagProperty);
    }

    public static void SetTooltipTag(BindableObject view, string value)
    {
        view.SetValue(TooltipTagProperty, value);
    }
    
    public static Thickness GetTooltipPadding(BindableObject view)
    {
        return (Thickness)view.GetValue(TooltipPaddingProperty);
    }

    public static void SetTooltipPadding(BindableObject view, Thickness value)
    {
        view.SetValue(TooltipPaddingProperty, value);
    }
    
    public static Size GetTooltipSize(BindableObject view)
    {
        return (Size)view.GetValue(TooltipSizeProperty);
    }

    public static void SetTooltipSize(BindableObject view, Size value)
    {
        view.SetValue(TooltipSizeProperty, value);
    }

    /// <summary>
    /// Adds a TooltipEffect only when none is present. A second property change therefore adds
    /// nothing, and the attached effect stays the same object.
    /// </summary>
    private static void TryGenerateEffect(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is not VisualElement visualElement) return;
        if (visualElement.Effects == null) return;
        
        var hasTooltip = visualElement.Effects.OfType<TooltipEffect>().Any();
        if (hasTooltip) return;

        visualElement.Effects.Add(new TooltipEffect());
    }
}
