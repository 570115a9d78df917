/*
 * Provides animation helpers for VisualElement. One toggles the iOS blur style and fades an icon's
 * tint, another gives an awaitable wrapper over AnimationExtensions.Animate, and a pair of private
 * helpers interpolates a colour over time. The tint fade reads the start colour from
 * IconTintColorEffect, then writes each step back through SetTintColor.
 */
using System.Threading.Tasks;
using Galralio.Effects;
using Galralio.Extensions.Forms;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using VisualElement = Xamarin.Forms.VisualElement;

namespace Galralio.Extensions.Forms;

public static class VisualElementExtensions
{
    /// <summary>
    /// The blur goes to None when isOne is true and it is Light, and to Light when isOne is false
    /// and it is None. Any other blur style is left as is. The tint fade is applied to image, not
    /// to element.
    /// </summary>
    public static void AnimateBlurEffectChange(this VisualElement element, Image image, bool isOne, Color oneColor, Color twoColor)
    {
        var currentEffect = (BlurEffectStyle)element.GetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.VisualElement.BlurEffectProperty);
        if (isOne && currentEffect == BlurEffectStyle.Light)
        {
            element.SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.VisualElement.BlurEffectProperty, BlurEffectStyle.None);
        }
        else if (!isOne && currentEffect == BlurEffectStyle.None)
        {
            element.SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.VisualElement.BlurEffectProperty, BlurEffectStyle.Light);
        }

        AnimateTintColorChange(image, isOne ? oneColor : twoColor);
    }

    public static void AnimateTintColorChange(this VisualElement element, Color newColor)
    {
        var oldColor = IconTintColorEffect.GetTintColor(element);
        element.ColorTo(oldColor, newColor, color => IconTintColorEffect.SetTintColor(element, color));
    }
    
    /// <summary>
    /// The task completes only from the finished callback, after the caller's finished runs, so
    /// awaiting waits for the animation to end.
    /// </summary>
    public static async Task Animate(this VisualElement visualElement, string name, System.Action<double> callback, uint rate = 16u, uint length = 250u, Easing? easing = null, System.Action<double, bool>? finished = null, System.Func<bool>? repeat = null) 
    {
        var tcs = new TaskCompletionSource<bool>();
        AnimationExtensions.Animate(visualElement, name, callback, rate, length, easing, (t, r) =>
        {
            finished?.Invoke(t, r);
            tcs.SetResult(true);
        }, repeat);
        await tcs.Task;
    }
    
    private static void ColorTo(this VisualElement visualElement, Color fromColor, Color toColor, System.Action<Color> callback, uint length = 150u, Easing? easing = null)
    {
        // Each channel moves linearly from start to end as t goes from 0 to 1. For example, red
        // 0.2 to 1.0 at t = 0.5 gives 0.2 + 0.5 × 0.8 = 0.6.
        visualElement.ColorAnimation("ColorTo", 
            t => Color.FromRgba(
                fromColor.R + (t * (toColor.R - fromColor.R)), 
                fromColor.G + (t * (toColor.G - fromColor.G)), 
                fromColor.B + (t * (toColor.B - fromColor.B)), 
                fromColor.A + (t * (toColor.A - fromColor.A))), 
            callback, 
            length,
            easing: easing);
    }
    
    /// <summary>
    /// Runs an Animation from 0 to 1 over length milliseconds, mapping each t through transform and
    /// passing the colour to callback. Easing falls back to Linear when none is given.
    /// </summary>
    private static void ColorAnimation(this VisualElement visualElement, string name, System.Func<double, Color> transform, System.Action<Color> callback, uint length, Easing? easing)
    {
        easing ??= Easing.Linear;
        var taskCompletionSource = new TaskCompletionSource<bool>();
        new Animation(
                t => callback.Invoke(transform.Invoke(t)),
                0,
                1,
                null)
            .Commit(visualElement, name, length: length, easing: easing, finished: (v, c) => taskCompletionSource.SetResult(c));
    }
}
