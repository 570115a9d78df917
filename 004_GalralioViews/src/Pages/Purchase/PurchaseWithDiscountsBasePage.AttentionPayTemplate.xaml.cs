/*
 * Builds a data template that shows an attention-pay item as its title above its description, with
 * each label bound by AttentionPayDto property name.
 */
using Galralio.Core.Models.RestResponses.Payment;
using Galralio.Core.ViewModels.Purchase;
using Galralio.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Purchase {
    public partial class PurchaseWithDiscountsBasePage : ToolbarContentPage<IPurchaseWithDiscountsBasePageVM> {

        private static DataTemplate CreateAttentionPayTemplate() {
            // The factory lambda runs for each templated item, so every item gets its own labels
            // and layout.
            return new DataTemplate(
                () => {
                    var title = new Label();
                    title.SetBinding(Label.TextProperty, nameof(AttentionPayDto.Title), BindingMode.OneWay);

                    var description = new Label();
                    description.SetBinding(Label.TextProperty, nameof(AttentionPayDto.Description));

                    var layout = new StackLayout {
                        Children = {
                            title,
                            description
                        }
                    };
                    // The "." path binds the layout's context to the item itself, which both
                    // labels then inherit.
                    layout.SetBinding(BindableObject.BindingContextProperty, ".");

                    return layout;
                }
            );
        }
    }
}
