/*
 * Builds in code the view for one month's column in the car profit analytics chart.
 * LoadDataTemplate stacks a bordered background box and a bottom-anchored bar in a fixed-size bar
 * row, with a month label below. Its bindings expect a CarProfitItem as binding context.
 * FindResource supplies its colors and styles from the page's resources, falling back to the
 * application's.
 */
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Galralio.Core.ViewModels.Garage;
using Galralio.Core.ViewModels.Garage.Items;
using Galralio.Effects;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Garage
{
    [Galralio.Core.Navigation.Attributes.PagePresentation(typeof(MyCarsAnalyticsPageViewModel))]
    public partial class MyCarsAnalyticsPage : ToolbarContentPage<MyCarsAnalyticsPageViewModel>
    {
        #region ContentView

        private View LoadDataTemplate()
        {
            Grid root = new Grid();
            // OneTime reads the command only once, when the binding context is set, so a command
            // replaced later on the item is not picked up.
            root.SetBinding(TouchEffect.CommandProperty, new Binding(nameof(CarProfitItem.SelectItemCommand), BindingMode.OneTime));
            root.ColumnDefinitions = new ColumnDefinitionCollection() { new ColumnDefinition() { Width = 44 } };
            // The two rows are 90 and 16 high; with the 2 of row spacing, the column is 108 tall.
            root.RowDefinitions = new RowDefinitionCollection(){new RowDefinition(){ Height = 90 }, new RowDefinition() {Height = 16}};
            root.RowSpacing = 2;

            BoxView background = new BoxView();
            background.SetValue(Grid.RowProperty, 0);

            // The cast unboxes the result, so a missing "BgBaseDefault" key (null) throws here
            // rather than falling back to a default color.
            background.SetValue(BorderEffect.BackgroundContentColorProperty, (Color)FindResource("BgBaseDefault"));
            background.SetValue(BorderEffect.BorderRadiusProperty, new CornerRadius(6));
            background.SetBinding(BorderEffect.BorderColorProperty, new Binding(nameof(CarProfitItem.SelectBorderColor), BindingMode.OneWay));
            background.SetValue(BorderEffect.BorderWidthProperty, 1);
            background.CornerRadius = new CornerRadius(6);
            root.Children.Add(background);

            BoxView boxView = new BoxView();

            boxView.SetValue(Grid.RowProperty, 0);
            // Anchoring to the end makes the bar grow upward from the bottom of the 90-high row;
            // for example, a ProfitAmountHeight of 45 fills the lower half.
            boxView.VerticalOptions = LayoutOptions.End;
            boxView.SetBinding(HeightRequestProperty, nameof(CarProfitItem.ProfitAmountHeight));

            boxView.SetBinding(BackgroundColorProperty, new Binding(nameof(CarProfitItem.SelectColor), BindingMode.OneWay));
            boxView.CornerRadius = new CornerRadius(6);
            root.Children.Add(boxView);

            Label label = new Label()
            {
                Style = (Style)FindResource("LabelExtraSmall"),
            };
            label.SetValue(Grid.RowProperty, 1);

            label.HorizontalTextAlignment = TextAlignment.Center;

            label.SetBinding(Label.TextColorProperty, new Binding(nameof(CarProfitItem.SelectMonthColor), BindingMode.OneWay));
            label.SetBinding(Label.TextProperty, nameof(CarProfitItem.Month));

            root.Children.Add(label);

            return root;
        }

        private object FindResource(string key)
        {
            // Page-level resources are checked first, so a page can override an application-wide
            // key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;

            // Null when neither dictionary has the key; a reference cast such as the Style one
            // then just yields null.
            return null;
        }

        #endregion
    }
}
