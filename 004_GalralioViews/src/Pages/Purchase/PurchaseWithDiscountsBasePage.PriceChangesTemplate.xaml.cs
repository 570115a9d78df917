/*
 * Builds in code a one-row layout for a price change: the item name on the left and its value
 * pushed to the right, with the value switching to the danger color when the item's highlight flag
 * is true.
 */
using Galralio.Core.ViewModels.Purchase;
using Galralio.Views.Controls;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Purchase
{
    public partial class PurchaseWithDiscountsBasePage
    {
        /// <summary>
        /// Each call creates a new row tree, and its bindings resolve against whatever binding
        /// context the row is given.
        /// </summary>
        private static object LoadDataTemplate()
        {
            var root = new StackLayout { HeightRequest = 24.0, Orientation = StackOrientation.Horizontal };

            var name = new AutoSizeLabel
            {
                FontFamily = "InterRegular",
                FontSize = 16,
                HorizontalOptions = LayoutOptions.Start,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = (Xamarin.Forms.Color) Application.Current.Resources["TextPrimary"],
                MinFontSize = 10
            };

            // OneTime reads the name once when the context is set, so later name changes are not
            // shown.
            name.SetBinding(Label.TextProperty, nameof(PriceChangesItemVm.Name), BindingMode.OneTime);
            
            root.Children.Add(name);

            var value = new AutoSizeLabel
            {
                FontFamily = "InterSemiBold",
                FontSize = 16,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = (Xamarin.Forms.Color) Application.Current.Resources["TextPrimary"],
                MinFontSize = 10
            };

            // OneWay keeps the value text following change notifications from the item.
            value.SetBinding(Label.TextProperty, nameof(PriceChangesItemVm.Value), BindingMode.OneWay);

            const string trigHighlight = nameof(PriceChangesItemVm.NeedHighlight);

            var trig = new DataTrigger(typeof(AutoSizeLabel))
            {
                Binding = new Binding(trigHighlight) { Mode = BindingMode.OneTime },
                Value = "True",
            };

            // A missing resource key throws when the row is built.
            var s = new Setter { Property = Label.TextColorProperty, Value = (Xamarin.Forms.Color) Application.Current.Resources["TextDanger"] };

            trig.Setters.Add(s);

            value.Triggers.Add(trig);
            
            root.Children.Add(value);

            return root;
        }
    }
}
