/*
 * Declares a view with three one-way bindable properties (a rectangle, a padding thickness and a
 * corner radius). The class holds the values only and contains no drawing logic of its own.
 */
using Galralio.Extensions.Forms;
using Xamarin.Forms;

namespace Galralio.Views.Controls
{
  public class MaskClipOutView : View
  {
    /// <summary>
    /// No default value is passed here, unlike the padding and radius properties below.
    /// </summary>
    public static readonly BindableProperty MaskRegionProperty = BindableObjectExtensions
      .Create<Rectangle, MaskClipOutView>(
        nameof(MaskRegion),
        defaultBindingMode: BindingMode.OneWay);

    /// <summary>
    /// Defaults to a uniform Thickness of 4, so Left, Top, Right and Bottom each start at 4.
    /// </summary>
    public static readonly BindableProperty MaskPaddingProperty = BindableObjectExtensions
      .Create<Thickness, MaskClipOutView>(
        nameof(MaskPadding),
        null,
        new Thickness(4),
        BindingMode.OneWay);

    /// <summary>
    /// Defaults to 8f, and the value is stored as a float because the getter unboxes it with a
    /// float cast.
    /// </summary>
    public static readonly BindableProperty MaskRadiusProperty = BindableObjectExtensions
      .Create<float, MaskClipOutView>(
        nameof(MaskRadius),
        null,
        8f,
        BindingMode.OneWay);

    public Rectangle MaskRegion
    {
      get => (Rectangle) GetValue(MaskRegionProperty);
      set => SetValue(MaskRegionProperty, value);
    }

    public Thickness MaskPadding
    {
      get => (Thickness) GetValue(MaskPaddingProperty);
      set => SetValue(MaskPaddingProperty, value);
    }

    public float MaskRadius
    {
      get => (float) GetValue(MaskRadiusProperty);
      set => SetValue(MaskRadiusProperty, value);
    }
  }
}
