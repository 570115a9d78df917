/*
 * A settings menu row whose title text, text color and arrow visibility are bindable properties.
 * Each change callback copies the new value onto a child control created by InitializeComponent,
 * so the controls only reflect a value after it changes.
 */
using Xamarin.Forms;
using Galralio.Extensions.Forms;
using System.Runtime.CompilerServices;

namespace Galralio.Views.Pages.Settings.Items;

public partial class CommonMenuItemView
{
    /// <summary>
    /// OneTime binding reads a bound source value once and ignores later source updates.
    /// </summary>
    public static readonly BindableProperty TitleProperty = BindableObjectExtensions.Create<string, CommonMenuItemView>(
        propertyName: nameof(Title),
        propertyChanged: static c => c.OnTitleChanged,
        defaultValue: default(string),
        defaultBindingMode: BindingMode.OneTime
    );

    public static readonly BindableProperty ColorProperty = BindableObjectExtensions.Create<Color, CommonMenuItemView>(
        propertyName: nameof(TextColor),
        propertyChanged: static c => c.OnTextColorChanged,
        defaultValue: default(Color),
        defaultBindingMode: BindingMode.OneTime
    );

    /// <summary>
    /// Defaults to true and binds OneWay. A value equal to the default raises no change, so the
    /// arrow's initial visibility comes from its XAML state.
    /// </summary>
    public static readonly BindableProperty ShowArrowProperty = BindableProperty.Create(
        propertyName: nameof(ShowArrow),
        returnType: typeof(bool),
        declaringType: typeof(CommonMenuItemView),
        defaultValue: true,
        defaultBindingMode: BindingMode.OneWay,
        propertyChanged: OnShowArrowPropertyChanged
    );

    public CommonMenuItemView()
    {
        // Creates TitleLabel and Arrow, which every change callback writes to.
        InitializeComponent();
    }

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public Color TextColor
    {
        get => (Color)GetValue(ColorProperty);
        set => SetValue(ColorProperty, value);
    }

    public bool ShowArrow
    {
        get => (bool)GetValue(ShowArrowProperty);
        set => SetValue(ShowArrowProperty, value);
    }

    private void OnTitleChanged(string oldValue, string newValue) => TitleLabel.Text = newValue;

    private void OnTextColorChanged(Color oldValue, Color newValue) => TitleLabel.TextColor = newValue;

    /// <summary>
    /// The cast holds because the property is declared on this type.
    /// </summary>
    private static void OnShowArrowPropertyChanged(BindableObject bindable, object oldvalue, object newvalue) => ((CommonMenuItemView)bindable).Arrow.IsVisible = (bool)newvalue;
}
