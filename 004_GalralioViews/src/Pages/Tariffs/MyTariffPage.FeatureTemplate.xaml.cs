/*
 * Defines the tariff page's shared item template for a feature list, where each item becomes a
 * one-row grid with an icon label beside the item's text. The template is static, so all page
 * instances share it, but its factory runs per item, looking up application resources each time.
 */
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Views.Base;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Tariffs
{
    [Galralio.Core.Navigation.Attributes.PagePresentation(typeof(MyTariffViewModel))]
    public partial class MyTariffPage : TransparentToolbarContentPage<MyTariffViewModel>
    {
        /// <summary>
        /// The text label binds to ".", the item itself, once; later changes to an item are not
        /// shown.
        /// </summary>
        private static readonly DataTemplate FeatureItemTemplate = new DataTemplate(() => new Grid()
        {
            RowDefinitions = new RowDefinitionCollection()
            {
                new RowDefinition()
                {
                    // Auto height lets the row grow as long text wraps.
                    Height = GridLength.Auto,
                }
            },
            ColumnDefinitions = new ColumnDefinitionCollection()
            {
                new ColumnDefinition()
                {
                    // The icon column fits the glyph and its 8-unit right margin, and the star
                    // column takes the remaining width.
                    Width = GridLength.Auto,
                },
                new ColumnDefinition()
                {
                    Width = new GridLength(1, GridUnitType.Star)
                }
            },
            Children =
            {
                new Label()
                {
                    // A missing resource key or a value of another type throws when an item is
                    // built.
                    Style = (Style)Application.Current.Resources["IconLabelStyle"],
                    Margin = new Thickness(0, 6, 8, 6),
                    Text = "\uE841",
                    FontSize = 14,
                    VerticalOptions = LayoutOptions.Start,
                    TextColor = (Color)Application.Current.Resources["TextSuccess"],
                }.Row(0).Column(0),
                new Label()
                {
                    Style = (Style)Application.Current.Resources["BodyLarge"],
                    LineHeight = (double)Application.Current.Resources["SparceLineHeight"],
                    TextColor = (Color)Application.Current.Resources["TextPrimary"],
                }.Row(0).Column(1).Bind(Label.TextProperty, ".", BindingMode.OneTime)
            }
        });
    }
}
