/*
 * Builds the tappable warning card that shows each attention-payment item in a list. The card's
 * binding context is the item, expected to be an AttentionPayDto, so its title and description
 * bind straight to the item. A tap runs OpenAttentionCommand on the page's view model and passes
 * the item along.
 */
using Galralio.Core.Common;
using Galralio.Core.Models.RestResponses.Payment;
using Galralio.Core.ViewModels.Purchase;
using Galralio.Views.Base;
using Galralio.Views.Controls;
using Galralio.Views.Items.Purchase;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Purchase
{
    public partial class PurchaseWithDiscountsBasePage : ToolbarContentPage<IPurchaseWithDiscountsBasePageVM>
    {
        /// <summary>
        /// The tap command binds with ParentPage as its source, because the card's own context is
        /// the item, not the page; "." passes the item itself as the parameter. In the 3×4 grid,
        /// the 12-unit rows and 16-unit columns act as padding, and the content sits in row 1. The
        /// question-mark icon is shown only when Description is non-empty.
        /// </summary>
        internal object LoadDataTemplate() =>
            new LightGrid()
                .BackgroundContentColor(AppStyleKeys.BgBaseWarning)
                .Bind(
                    TouchEffect.CommandProperty,
                    $"{nameof(ViewModel)}.{nameof(ViewModel.OpenAttentionCommand)}",
                    source: ParentPage)
                .Bind(
                    TouchEffect.CommandParameterProperty,
                    ".")
                .BorderRadius(16)
                .RowDefinitions("12, Auto, 12")
                .ColumnDefinitions("16, *, Auto, 16")
                .Margin(0, 0, 0, 16)
                .Children(
                    new Label()
                        .Style(AppStyleKeys.LabelMedium)
                        .Bind(
                            Label.TextProperty,
                            nameof(AttentionPayDto.Title),
                            mode: BindingMode.OneTime)
                        .Row(1)
                        .Column(1)
                        .LineHeight(AppStyleKeys.SparceLineHeight)
                        .TextColor(AppStyleKeys.TextWarning),
                    new Image()
                        .Row(1)
                        .Column(2)
                        .Height(20)
                        .Width(20)
                        .HorizontalOptions(LayoutOptions.FillAndExpand)
                        .Bind(
                            Image.IsVisibleProperty,
                            nameof(AttentionPayDto.Description),
                            converter: StaticResources.IsNotNullOrEmptyString)
                        .TintColor(AppStyleKeys.TextWarning)
                        .Source("ic_24_question_mark_circle"));
    }
}
