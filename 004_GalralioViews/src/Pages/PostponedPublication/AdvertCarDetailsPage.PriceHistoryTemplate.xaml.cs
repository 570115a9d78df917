/*
 * Builds the visual for one row of the advert's price history as a two-row grid whose cells are
 * bound once to an AdvertHistoryItem. Time and comment sit in the left column, and price and price
 * change sit in the right. When the secondary text is null or empty, the label above it stretches
 * over both rows. Styles, colours and the converter all come from application-level resources
 * through FindResource.
 */
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.ViewModels.PostponedPublication;
using Galralio.Extensions;
using Galralio.Views.Base;
using Galralio.Views.Controls;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using static Xamarin.CommunityToolkit.Markup.GridRowsColumns;

namespace Galralio.Views.Pages.PostponedPublication;

public partial class AdvertCarDetailsPage : TransparentToolbarContentPage<AdvertCarDetailsPageViewModel>
{
    private sealed class PriceHistoryItemTemplate
    {
        /// <summary>
        /// Each call creates new labels and a new grid, so no control is shared between rows. All
        /// bindings are OneTime, so later changes to an item's properties do not refresh a row that
        /// has already been built.
        /// </summary>
        internal object LoadDataTemplate()
        {
            var timeLabel = new AutoSizeLabel
            {
                MaxLines = 1,
                Style = (Style)FindResource("MainLevel4LabelStyle"),
                TextColor = (Color)FindResource("TextSecondary"),
                Triggers =
                {
                    new DataTrigger(typeof(Label))
                    {
                        // The converter turns Comment into a null-or-empty test. For a row with
                        // Comment "" the trigger matches "True" and sets RowSpan to 2, so the time
                        // fills the left column instead of leaving row 1 blank.
                        Binding = new Binding("Comment", BindingMode.OneTime,
                            (IValueConverter)FindResource("IsNullOrEmptyString")),
                        Value = "True",
                        Setters =
                        {
                            new Setter
                            {
                                Property = Grid.RowSpanProperty,
                                Value = 2
                            }
                        }
                    }
                }
            }.Column(0).Row(0)
             .Bind(Label.TextProperty, nameof(AdvertHistoryItem.TimeText), BindingMode.OneTime);
            timeLabel.SetValue(Automation.IdNameProperty, "PriceHistoryTimeText");
            // A minimum of 12 matches the fixed 12-point size of the secondary labels, so the time
            // text never shrinks below them.
            timeLabel.SetValue(AutoSizeLabel.MinFontSizeProperty, 12d);

            var commentLabel = new Label
            {
                Style = (Style)FindResource("MainLevel4LabelStyle"),
                MaxLines = 1,
                FontSize = 12,
                TextColor = (Color)FindResource("TextTertiary")
            }.Column(0).Row(1)
             .Bind(Label.TextProperty, nameof(AdvertHistoryItem.Comment), BindingMode.OneTime);
            commentLabel.SetValue(Automation.IdNameProperty, "PriceHistoryComment");

            var priceLabel = new Label
            {
                Style = (Style)FindResource("MainLevel4LabelStyle"),
                TextColor = (Color)FindResource("TextPrimary"),
                Triggers =
                {
                    new DataTrigger(typeof(Label))
                    {
                        // This mirrors the time label's trigger. With no PriceChange the price
                        // spans both rows of the right column.
                        Binding = new Binding("PriceChange", BindingMode.OneTime,
                            (IValueConverter)FindResource("IsNullOrEmptyString")),
                        Value = "True",
                        Setters =
                        {
                            new Setter
                            {
                                Property = Grid.RowSpanProperty,
                                Value = 2
                            }
                        }
                    }
                }
            }.Column(2).Row(0)
             .Bind(Label.TextProperty, nameof(AdvertHistoryItem.Price), BindingMode.OneTime);
            priceLabel.SetValue(Automation.IdNameProperty, "PriceHistoryPrice");

            // The text colour comes from the item's PriceChangeColor instead of a resource, so
            // each row can show its own colour for the change.
            var priceChangeLabel = new Label
            {
                Style = (Style)FindResource("MainLevel4LabelStyle"),
                FontSize = 12,
            }.Column(2).Row(1)
             .Bind(Label.TextColorProperty, nameof(AdvertHistoryItem.PriceChangeColor), BindingMode.OneTime)
             .Bind(Label.TextProperty, nameof(AdvertHistoryItem.PriceChange), BindingMode.OneTime);
            priceChangeLabel.SetValue(Automation.IdNameProperty, "PriceHistoryPriceChange");

            var grid = new LightGrid
            {
                RowDefinitions = Rows.Define(Auto, Auto),
                ColumnDefinitions = Columns.Define(Star, 8, Star),
                RowSpacing = 0,
                Children =
                {
                    timeLabel,
                    commentLabel,
                    priceLabel,
                    priceChangeLabel,
                }
            };
            grid.SetValue(Automation.IdNameProperty, "PriceHistoryItem");

            return grid;
        }

        /// <summary>
        /// Keys are looked up in Application.Current.Resources only, and the value must match the
        /// type each caller casts it to.
        /// </summary>
        private static object FindResource(string key)
        {
            return Application.Current.Resources[key];
        }
    }
}
