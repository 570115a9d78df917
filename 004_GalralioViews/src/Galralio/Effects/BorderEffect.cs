/*
 * Declares attached border and shadow properties on BorderEffect, which the platform renderer
 * reads through the static getters. Every property shares TryGenerateEffect as its change
 * callback. That callback swaps in a fresh BorderEffect so the platform side picks up the current
 * values. HasBorder and HasShadow tell a renderer whether anything differs from the defaults,
 * comparing each getter against the registered DefaultValue.
 */
using System;
using System.Linq;
using Xamarin.Forms;

namespace Galralio.Effects;

public class BorderEffect : RoutingEffect
{
    /// <summary>
    /// These strings are the registered attached-property names, and the BindableProperty fields
    /// below are created from them.
    /// </summary>
    public const string BorderColorPropertyName = "BorderColor";
    public const string BorderWidthPropertyName = "BorderEffectWidth";
    public const string BorderRadiusPropertyName = "BorderRadius";
    public const string ShadowColorPropertyName = "ShadowColor";
    public const string ShadowOpacityPropertyName = "ShadowOpacity";
    public const string ShadowRadiusPropertyName = "ShadowRadius";
    public const string ShadowOffsetXPropertyName = "ShadowOffsetX";
    public const string ShadowOffsetYPropertyName = "ShadowOffsetY";
    public const string BackgroundContentColorPropertyName = "BackgroundContentColor";
    public const string ClipToRadiusPropertyName = "ClipToRadius";
    public const string BorderDashWidthPropertyName = "BorderDashWidth";
    public const string BorderDashGapPropertyName = "BorderDashGap";
    
    /// <summary>
    /// Changing any of these properties on a VisualElement runs TryGenerateEffect, so setting one
    /// value in XAML is enough to attach the effect.
    /// </summary>
    public static readonly BindableProperty BorderColorProperty = BindableProperty.CreateAttached(
        BorderColorPropertyName, typeof(Color), typeof(BorderEffect), Color.Transparent, BindingMode.OneWay, propertyChanged: TryGenerateEffect);

    /// <summary>
    /// Width is an int with default 0, and GetBorderWidth and HasBorder both cast the stored value
    /// to int.
    /// </summary>
    public static readonly BindableProperty BorderWidthProperty = BindableProperty.CreateAttached(
        BorderWidthPropertyName, typeof(int), typeof(BorderEffect), 0, BindingMode.OneWay, propertyChanged: TryGenerateEffect);

    /// <summary>
    /// The default is zero on all four corners, and HasBorder treats any other corner value as a
    /// border.
    /// </summary>
    public static readonly BindableProperty BorderRadiusProperty = BindableProperty.CreateAttached(
        BorderRadiusPropertyName, typeof(CornerRadius), typeof(BorderEffect), new CornerRadius(0), BindingMode.OneWay, propertyChanged: TryGenerateEffect);
    
    public static readonly BindableProperty ShadowColorProperty = BindableProperty.CreateAttached(
        ShadowColorPropertyName, typeof(Color), typeof(BorderEffect), Color.Transparent, BindingMode.OneWay, propertyChanged: TryGenerateEffect);
    
    /// <summary>
    /// Opacity defaults to 1.0 rather than 0. With every shadow value at its default, HasShadow is
    /// false. Setting opacity to 0.5 alone makes it true.
    /// </summary>
    public static readonly BindableProperty ShadowOpacityProperty = BindableProperty.CreateAttached(
        ShadowOpacityPropertyName, typeof(double), typeof(BorderEffect), 1.0, BindingMode.OneWay, propertyChanged: TryGenerateEffect);
    
    public static readonly BindableProperty ShadowRadiusProperty = BindableProperty.CreateAttached(
        ShadowRadiusPropertyName, typeof(double), typeof(BorderEffect), 0.0, BindingMode.OneWay, propertyChanged: TryGenerateEffect);
    
    public static readonly BindableProperty ShadowOffsetXProperty = BindableProperty.CreateAttached(
        ShadowOffsetXPropertyName, typeof(double), typeof(BorderEffect), 0.0, BindingMode.OneWay, propertyChanged: TryGenerateEffect);
    
    public static readonly BindableProperty ShadowOffsetYProperty = BindableProperty.CreateAttached(
        ShadowOffsetYPropertyName, typeof(double), typeof(BorderEffect), 0.0, BindingMode.OneWay, propertyChanged: TryGenerateEffect);
    
    public static readonly BindableProperty BackgroundContentColorProperty = BindableProperty.CreateAttached(
        BackgroundContentColorPropertyName, typeof(Color), typeof(BorderEffect), Color.Transparent, BindingMode.OneWay, 
        propertyChanged: TryGenerateEffect);
    
    /// <summary>
    /// When true, this makes HasBorder true even if width, radius and colours are all left at their
    /// defaults.
    /// </summary>
    public static readonly BindableProperty ClipToRadiusProperty = BindableProperty.CreateAttached(
        ClipToRadiusPropertyName, typeof(bool), typeof(BorderEffect), false, BindingMode.OneWay, 
        propertyChanged: TryGenerateEffect);
    
    /// <summary>
    /// Dash width and gap default to 0 and are read only through their own getters; HasBorder does
    /// not look at them.
    /// </summary>
    public static readonly BindableProperty BorderDashWidthProperty = BindableProperty.CreateAttached(
        BorderDashWidthPropertyName, typeof(double), typeof(BorderEffect), 0.0, BindingMode.OneWay, 
        propertyChanged: TryGenerateEffect);
    
    public static readonly BindableProperty BorderDashGapProperty = BindableProperty.CreateAttached(
        BorderDashGapPropertyName, typeof(double), typeof(BorderEffect), 0.0, BindingMode.OneWay, 
        propertyChanged: TryGenerateEffect);

    /// <summary>
    /// RoutingEffect resolves the platform implementation by this group-qualified id, so it must
    /// match the id the platform project exports.
    /// </summary>
    public BorderEffect() : base("Galralio.Effects.BorderEffect")
    {
        
    }
    
    public static CornerRadius GetBorderRadius(BindableObject bindable)
    {
        return (CornerRadius)bindable.GetValue(BorderRadiusProperty);
    }
    
    public static int GetBorderWidth(BindableObject bindable)
    {
        return (int) bindable.GetValue(BorderWidthProperty);
    }
    
    public static Color GetBorderColor(BindableObject bindable)
    {
        return (Color) bindable.GetValue(BorderColorProperty);
    }
    
    public static Color GetShadowColor(BindableObject bindable)
    {
        return (Color) bindable.GetValue(ShadowColorProperty);
    }
    
    public static void SetBorderRadius(BindableObject bindable, CornerRadius value)
    {
        bindable.SetValue(BorderRadiusProperty, value);
    }

    public static void SetBorderWidth(BindableObject bindable, int value)
    {
        bindable.SetValue(BorderWidthProperty, value);
    }

    public static void SetBorderColor(BindableObject bindable, Color value)
    {
        bindable.SetValue(BorderColorProperty, value);
    }
    
    public static void SetShadowColor(BindableObject bindable, Color value)
    {
        bindable.SetValue(ShadowColorProperty, value);
    }
    
    public static double GetShadowOpacity(BindableObject bindable)
    {
        return (double) bindable.GetValue(ShadowOpacityProperty);
    }

    public static void SetShadowOpacity(BindableObject bindable, double value)
    {
        bindable.SetValue(ShadowOpacityProperty, value);
    }

    public static double GetShadowRadius(BindableObject bindable)
    {
        return (double) bindable.GetValue(ShadowRadiusProperty);
    }

    public static void SetShadowRadius(BindableObject bindable, double value)
    {
        bindable.SetValue(ShadowRadiusProperty, value);
    }
    
    public static double GetShadowOffsetX(BindableObject bindable)
    {
        return (double) bindable.GetValue(ShadowOffsetXProperty);
    }

    public static void SetShadowOffsetX(BindableObject bindable, double value)
    {
        bindable.SetValue(ShadowOffsetXProperty, value);
    }
    
    public static double GetShadowOffsetY(BindableObject bindable)
    {
        return (double) bindable.GetValue(ShadowOffsetYProperty);
    }

    public static void SetShadowOffsetY(BindableObject bindable, double value)
    {
        bindable.SetValue(ShadowOffsetYProperty, value);
    }
    
    public static Color GetBackgroundContentColor(BindableObject bindable)
    {
        return (Color) bindable.GetValue(BackgroundContentColorProperty);
    }

    public static void SetBackgroundContentColor(BindableObject bindable, Color value)
    {
        bindable.SetValue(BackgroundContentColorProperty, value);
    }

    public static bool GetClipToRadius(BindableObject bindable)
    {
        return (bool) bindable.GetValue(ClipToRadiusProperty);
    }

    public static void SetClipToRadius(BindableObject bindable, bool value)
    {
        bindable.SetValue(ClipToRadiusProperty, value);
    }

    public static void SetBorderDashWidth(BindableObject bindable, double value)
    {
        bindable.SetValue(BorderDashWidthProperty, value);
    }
    
    public static double GetBorderDashWidth(BindableObject bindable)
    {
        return (double) bindable.GetValue(BorderDashWidthProperty);
    }

    public static void SetBorderDashGap(BindableObject bindable, double value)
    {
        bindable.SetValue(BorderDashGapProperty, value);
    }
    
    public static double GetBorderDashGap(BindableObject bindable)
    {
        return (double) bindable.GetValue(BorderDashGapProperty);
    }

    public static bool HasBorder(BindableObject element)
    {
        // Any single clause is enough. For example, width 2 with all else default gives true
        // through the width check, while all defaults give false.
        return GetClipToRadius(element) ||
               GetBorderWidth(element) != (int)BorderWidthProperty.DefaultValue ||
               !GetBorderRadius(element).Equals(BorderRadiusProperty.DefaultValue) ||
               !GetBorderColor(element).Equals(BorderColorProperty.DefaultValue) ||
               !GetBackgroundContentColor(element).Equals(BackgroundContentColorProperty.DefaultValue);
    }
    
    public static bool HasShadow(BindableObject element)
    {
        // The comparisons box nothing new; each typed value's Equals is called against the boxed
        // DefaultValue. For example, a black ShadowColor with everything else default returns
        // true.
        return !GetShadowOpacity(element).Equals(ShadowOpacityProperty.DefaultValue) ||
               !GetShadowRadius(element).Equals(ShadowRadiusProperty.DefaultValue) ||
               !GetShadowOffsetX(element).Equals(ShadowOffsetXProperty.DefaultValue) ||
               !GetShadowOffsetY(element).Equals(ShadowOffsetYProperty.DefaultValue) ||
               !GetShadowColor(element).Equals(ShadowColorProperty.DefaultValue);
    }

    /// <summary>
    /// Non-VisualElement bindables are ignored. Every existing BorderEffect is removed before a new
    /// one is added. This keeps at most one on the element and makes the platform effect detach and
    /// attach again, re-reading every property.
    /// </summary>
    private static void TryGenerateEffect(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is not VisualElement visualElement) return;

        // ToArray takes a snapshot so removing effects does not modify the sequence being
        // enumerated.
        var toRemove = visualElement.Effects.OfType<BorderEffect>().ToArray();

        foreach (var effect in toRemove)
        {
            visualElement.Effects.Remove(effect);
        }
        
        visualElement.Effects.Add(new BorderEffect());
    }
}
