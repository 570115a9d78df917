/*
 * Android effect that registers a bounds callback with TooltipUtils under the element's tooltip
 * tag, so a tooltip can be placed over the view. It registers on attach, re-registers when tag,
 * padding or size change, and unregisters on detach. The callback computes bounds only when
 * invoked, reading View at that time, while padding and size stay as captured at registration.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Android.Views;
using Galralio.Droid.Extensions;
using Galralio.Droid.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using TooltipEffect = Galralio.Effects.TooltipEffect;

[assembly: Xamarin.Forms.ExportEffect(typeof(Galralio.Droid.Effects.TooltipEffectPlatform), "TooltipEffect")]

namespace Galralio.Droid.Effects;

[global::Android.Runtime.Preserve(AllMembers = true)]
public class TooltipEffectPlatform : PlatformEffect
{
    /// <summary>
    /// Tag of the current registration, needed to unregister it; it keeps its value after
    /// unregistering.
    /// </summary>
    private string _tag;

    /// <summary>
    /// Uses the native control when there is one, otherwise the container.
    /// </summary>
    protected global::Android.Views.View View => Control ?? Container;

    protected override void OnAttached()
    {
        RegisterTooltip();
    }

    protected override void OnDetached()
    {
        UnregisterTooltip();
    }

    protected override void OnElementPropertyChanged(PropertyChangedEventArgs args)
    {
        base.OnElementPropertyChanged(args);

        if (args.PropertyName.Equals(TooltipEffect.TooltipTagProperty.PropertyName) ||
            args.PropertyName.Equals(TooltipEffect.TooltipPaddingProperty.PropertyName) ||
            args.PropertyName.Equals(TooltipEffect.TooltipSizeProperty.PropertyName))
        {
            RegisterTooltip();
        }
    }

    private void RegisterTooltip()
    {
        // Clearing the previous registration first prevents a changed tag from leaving a stale
        // entry behind.
        UnregisterTooltip();

        if (Element is not VisualElement element || View.IsNotAlive())
            return;

        _tag = TooltipEffect.GetTooltipTag(element);

        if (string.IsNullOrEmpty(_tag))
            return;

        var padding = TooltipEffect.GetTooltipPadding(Element);
        var size = TooltipEffect.GetTooltipSize(Element);

        TooltipUtils.Register(_tag, () =>
        {
            RectangleF bounds;

            // Size.Zero means the whole view; width -1 means a centred box sized by height only;
            // any other size gives a centred box of that size; padding is applied last.
            if (size == Xamarin.Forms.Size.Zero)
                bounds = TooltipUtils.GetViewBounds(View);
            else if (size.Width == -1)
                bounds = TooltipUtils.GetViewBoundsFromCenterForHeight(View, (float) size.Height);
            else
                bounds = TooltipUtils.GetViewBoundsFromCenterForSize(View, size);

            return TooltipUtils.ApplyPadding(bounds, padding);
        });
    }

    private void UnregisterTooltip()
    {
        if (string.IsNullOrEmpty(_tag))
            return;

        TooltipUtils.Unregister(_tag);
    }
}
