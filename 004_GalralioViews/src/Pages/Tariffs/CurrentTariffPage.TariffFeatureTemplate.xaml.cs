/*
 * Builds the item template for the current tariff page's feature list in code. Each item becomes a
 * one-row grid: a fixed icon label sits in an auto-width first column, and the item itself, shown
 * as text, fills the rest. Styles and colours come from dynamic resources, so they follow resource
 * changes at runtime.
 */
using Xamarin.Forms;
using Galralio.Core.ViewModels.Tariffs;

namespace Galralio.Views.Pages.Tariffs {
	[Galralio.Core.Navigation.Attributes.PagePresentation(typeof(CurrentTariffPageViewModel))]
	public partial class CurrentTariffPage : Galralio.Views.Base.ToolbarContentPage<CurrentTariffPageViewModel> {

		/// <summary>Row showing a single tariff feature with a success tick in front of it.</summary>
		public static DataTemplate TariffFeatureTemplate { get; } = new DataTemplate(LoadDataTemplate);

		/// <summary>
		/// The DataTemplate calls this each time it creates a row, so every row gets its own grid
		/// and labels.
		/// </summary>
		private static object LoadDataTemplate() {
			var grid = new Grid();
			grid.SetValue(Grid.RowDefinitionsProperty, new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto"));
			// "Auto, *" keeps the icon column only as wide as its glyph and gives all remaining
			// width to the title.
			grid.SetValue(Grid.ColumnDefinitionsProperty, new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto, *"));

			var tariffIconLabel = new Label();
			tariffIconLabel.SetDynamicResource(VisualElement.StyleProperty, "IconLabelStyle");
			tariffIconLabel.SetValue(Grid.RowProperty, 0);
			tariffIconLabel.SetValue(Grid.ColumnProperty, 0);
			tariffIconLabel.SetValue(Label.FontSizeProperty, 14d);
			tariffIconLabel.SetValue(View.MarginProperty, new Thickness(0, 6, 8, 6));
			// Start alignment keeps the icon at the top when a long title wraps onto several
			// lines.
			tariffIconLabel.SetValue(View.VerticalOptionsProperty, LayoutOptions.Start);
			tariffIconLabel.SetDynamicResource(Label.TextColorProperty, "TextSuccess");
			tariffIconLabel.SetValue(Label.TextProperty, "\uE841");
			grid.Children.Add(tariffIconLabel);

			var titleLabel = new Label();
			titleLabel.SetDynamicResource(VisualElement.StyleProperty, "BodyLarge");
			titleLabel.SetValue(Grid.RowProperty, 0);
			titleLabel.SetValue(Grid.ColumnProperty, 1);
			titleLabel.SetDynamicResource(Label.LineHeightProperty, "SparceLineHeight");
			titleLabel.SetDynamicResource(Label.TextColorProperty, "TextPrimary");
			// Path "." binds to the whole item, not to a property of it. OneTime means later
			// changes to the item are not shown.
			titleLabel.SetBinding(Label.TextProperty, new Binding(".", BindingMode.OneTime));
			grid.Children.Add(titleLabel);

			return grid;
		}
	}
}
