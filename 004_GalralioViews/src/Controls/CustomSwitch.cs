using Galralio.Core.Common;
using Galralio.Core.Extensions;
using Galralio.Extensions.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Galralio.Views.Controls;

[Preserve(AllMembers = true)]
public class CustomSwitch : Switch
{
    /// <summary>
    /// The default off colour comes from the shared palette, so switches that never set OffColor
    /// match the app's unchecked control colour.
    /// </summary>
    public static readonly BindableProperty OffColorProperty = BindableObjectExtensions
        .Create<Color, CustomSwitch>(nameof(OffColor), defaultValue: CoreColors.BgControlCheckDefault);

    /// <summary>
    /// Defaults to false, so the mini size applies only where a page turns it on.
    /// </summary>
    public static readonly BindableProperty IosMiniSizeEnabledProperty = BindableObjectExtensions
        .Create<bool, CustomSwitch>(nameof(IosMiniSizeEnabled));

    /// <summary>
    /// OnColor is assigned in the constructor rather than as a property default. A value set in
    /// XAML or by a binding is applied after construction and overrides it.
    /// </summary>
    public CustomSwitch()
    {
        OnColor = CoreColors.BgControlMasterPrimary;
    }

    public Color OffColor
    {
        get => (Color)GetValue(OffColorProperty);
        set => SetValue(OffColorProperty, value);
    }

    /// <summary>
    ///     На iOS со включенной опцией switch становится заметно меньше, и в его внешний вид вносится ряд изменений, чтобы он
    ///     был дружелюбнее к пользователям; переключатели показывают контур трека в непомеченном состоянии и связанную с ним
    ///     эргономику изменилась, для того чтобы размер мини больше соответствовал размеру метки
    /// </summary>
    public bool IosMiniSizeEnabled
    {
        get => (bool)GetValue(IosMiniSizeEnabledProperty);
        set => SetValue(IosMiniSizeEnabledProperty, value);
    }
}
