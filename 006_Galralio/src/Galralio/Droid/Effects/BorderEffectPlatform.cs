/*
 * Android side of the Xamarin.Forms effect exported under "Galralio.Effects.BorderEffect". It
 * either draws a rounded, optionally dashed border with a background fill, or clips the view to a
 * rounded outline. It also applies a shadow through a text shadow layer, elevation or outline
 * colours. Attaching applies the border, the shadow, both or neither, depending on the element's
 * attached values. Later property changes rerun only the matching update, and detaching disposes
 * the stored drawable and resets elevation.
 */
using System.ComponentModel;
using Android.OS;
using Android.Views;
using Galralio.Droid.Extensions;
using Galralio.Droid.Providers;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;
using BorderRadius = Galralio.Effects.BorderEffect;
using GradientDrawable = Android.Graphics.Drawables.GradientDrawable;
using AElement = Xamarin.Forms.Element;

[assembly: Xamarin.Forms.ResolutionGroupName("Galralio.Effects")]
[assembly: Xamarin.Forms.ExportEffect(typeof(Galralio.Droid.Effects.BorderEffectPlatform), "BorderEffect")]

namespace Galralio.Droid.Effects;

[Preserve(AllMembers = true)]
public class BorderEffectPlatform : BasePlatformEffect
{
    /// <summary>
    /// Fallback shadow radius for a negative attached value; it becomes elevation after DpToPx, but
    /// a TextView shadow layer gets it unconverted.
    /// </summary>
    private const float DefaultRadius = 10;
    /// <summary>
    /// Fallback alpha multiplier for a negative opacity, leaving the shadow colour's alpha
    /// unchanged.
    /// </summary>
    private const float DefaultOpacity = 1;
    /// <summary>
    /// Drawable from the most recent AddBorder call, kept so detaching can dispose it; each border
    /// update replaces it.
    /// </summary>
    private GradientDrawable _gradientDrawable;

    protected override void OnEffectAttached(AView view, AElement element)
    {
        // Border and shadow are checked independently, so an element may get either, both or
        // neither.
        if (BorderRadius.HasBorder(element))
            UpdateBackground(view, element);

        if (BorderRadius.HasShadow(element))
            UpdateShadow(view, element);
    }

    protected override void OnEffectDetached(AView view)
    {
        _gradientDrawable?.Dispose();
        _gradientDrawable = null;
        view.Elevation = 0;
    }

    protected override void OnEffectElementPropertyChanged(PropertyChangedEventArgs args, AView view, AElement element)
    {
        // Property names are matched as plain strings; names outside both groups are ignored, and
        // size, background colour and corner radius changes rerun the shadow because its outline
        // depends on them.
        switch (args.PropertyName)
        {
            case "BackgroundContentColor":
            case "ClipToRadius":
            case "BorderRadius":
            case "BorderColor":
            case "BorderEffectWidth":
            case "BorderDashWidth":
            case "BorderDashGap":
                UpdateBackground(view, element);
                break;

            case "ShadowColor":
            case "ShadowOpacity":
            case "ShadowRadius":
            case "ShadowOffsetX":
            case "ShadowOffsetY":
            case "Width":
            case "Height":
            case "WidthRequest":
            case "HeightRequest":
            case "BackgroundColor":
            case "CornerRadius":
                UpdateShadow(view, element);
                break;
        }
    }

    private void UpdateBackground(AView view, AElement element)
    {
        if (view.IsNotAlive())
            return;

        var radius = BorderRadius.GetBorderRadius(element);

        // With ClipToRadius set, no border drawable is made: the view is clipped to an outline
        // using only the top-left radius, so border colour, width, dashes and background are not
        // applied.
        if (BorderRadius.GetClipToRadius(element))
        {
            view.OutlineProvider = new ShadowOutlineProvider(0, 0, radius.TopLeft.DpToPx());
            view.SetClipToOutline(true);
        }
        else
        {
            // Each corner radius is converted separately; dash width and gap go through DpToPxF,
            // the other sizes through DpToPx.
            _gradientDrawable = view.AddBorder(
                topLeftRadius: radius.TopLeft.DpToPx(),
                topRightRadius: radius.TopRight.DpToPx(),
                bottomLeftRadius: radius.BottomLeft.DpToPx(),
                bottomRightRadius: radius.BottomRight.DpToPx(),
                widthBorder: BorderRadius.GetBorderWidth(element).DpToPx(),
                borderColor: BorderRadius.GetBorderColor(element).ToAndroid(),
                dashWidth: BorderRadius.GetBorderDashWidth(element).DpToPxF(),
                dashGap: BorderRadius.GetBorderDashGap(element).DpToPxF(),
                backgroundColor: BorderRadius.GetBackgroundContentColor(element).ToAndroid());
        }
    }

    private void UpdateShadow(AView view, AElement element)
    {
        // Elevation and outlines exist only from API 21, so on older versions no shadow is applied
        // at all.
        if (view.IsNotAlive() || (int) Build.VERSION.SdkInt < 21)
            return;

        // Example: ShadowRadius -1 becomes DefaultRadius 10, which is then used as both elevation
        // and text shadow radius.
        var radius = (float) BorderRadius.GetShadowRadius(element);

        if (radius < 0)
            radius = DefaultRadius;

        var opacity = BorderRadius.GetShadowOpacity(element);

        if (opacity < 0)
            opacity = DefaultOpacity;

        var color = BorderRadius.GetShadowColor(element);
        // The default colour is left unchanged; any other colour has its alpha scaled, for example
        // alpha 1 with opacity 0.5 gives 0.5.
        if (!color.IsDefault)
            color = color.MultiplyAlpha(opacity);

        var shadowColor = color.ToAndroid();

        var offsetX = (float) BorderRadius.GetShadowOffsetX(element);
        var offsetY = (float) BorderRadius.GetShadowOffsetY(element);

        // Corner radius in dp comes only from IBorderElement, otherwise 0; it shapes the outline
        // on API 28 and later.
        int radiusDP = element is IBorderElement borderElement ? borderElement.CornerRadius : 0;

        var button = view as Android.Widget.Button;
        if (button != null)
        {
            // если StateListAnimator != null, то будет использоваться shadow для for animating между 
            // overlay drawable при нажатии, которые мы используем для анимации "ripple"-эффекта
            button.StateListAnimator = null;
        }
        else if (view is not global::Android.Widget.EditText && view is Android.Widget.TextView label)
        {
            // EditText derives from TextView, so it is excluded first; plain text views get a text
            // shadow and return before elevation or outline are touched.
            label.SetShadowLayer(radius, offsetX, offsetY, shadowColor);
            return;
        }

        view.Elevation = radius.DpToPx();

        // The parent stops clipping to its padding so the shadow drawn outside the view's bounds
        // stays visible.
        if (view.Parent is ViewGroup parent)
            parent.SetClipToPadding(false);

        // Shadow colours and the custom outline need API 28 (P); older versions keep the elevation
        // with the default shadow colour and outline.
        if ((int) Build.VERSION.SdkInt < (int) BuildVersionCodes.P)
            return;

        var offsetXpx = offsetX.DpToPx();
        var offsetYpx = offsetY.DpToPx();
        var radiusPx = radiusDP.DpToPx();

        // The outline is shifted by the shadow offsets and rounded by the corner radius, all
        // converted to pixels.
        view.OutlineProvider = new ShadowOutlineProvider(offsetXpx, offsetYpx, radiusPx);

        // Ambient and spot shadows get the same colour, so the shadow has one uniform tint.
        view.SetOutlineAmbientShadowColor(shadowColor);
        view.SetOutlineSpotShadowColor(shadowColor);
    }
}
