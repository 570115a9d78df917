/*
 * Builds the Xamarin.Forms view for one duplicate entry as a three-row grid: an 18-unit header
 * row, a 2-unit gap and a star row that fills the rest. Bindings are relative to the item's
 * binding context. The header label reads GetModel.ExternSource and the list view reads
 * CarAdverts.
 */
using Galralio.Core.Common;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.ViewModels.PostponedPublication;
using Galralio.Core.ViewModels.Search.Items;
using Galralio.Extensions;
using Galralio.Views.Controls;
using System.Reactive.Linq;
using Xamarin.Forms;

using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.PostponedPublication
{
	[Galralio.Core.Navigation.Attributes.PagePresentation(typeof(AdvertCarDetailsPageViewModel))]
	public partial class AdvertCarDetailsPage : Base.TransparentToolbarContentPage<AdvertCarDetailsPageViewModel>
	{
		/// <summary>
		/// Created once per type; the template calls CreateDuplicateItem each time it is applied,
		/// so every item gets its own grid.
		/// </summary>
		internal static DataTemplate DuplicateItemTemplate { get; } = new DataTemplate(CreateDuplicateItem);

		private static object CreateDuplicateItem()
		{
			var grid = new LightGrid
			{
				ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Star } },
				RowDefinitions =
				{
					new RowDefinition { Height = new GridLength(18) },
					new RowDefinition { Height = new GridLength(2) },
					new RowDefinition { Height = GridLength.Star },
				},
			};
			grid.SetValue(Automation.IdNameProperty, "DuplicateItem");

			var externSourceLabel = new Label();
			// Dynamic resources re-apply when the named resource changes at runtime, unlike a
			// one-time lookup.
			externSourceLabel.SetDynamicResource(VisualElement.StyleProperty, "MainLevel4LabelStyle");
			Grid.SetRow(externSourceLabel, 0);
			externSourceLabel.SetValue(Automation.IdNameProperty, "DuplicateExternSource");
			externSourceLabel.Margin = new Thickness(16, 0);
			externSourceLabel.SetDynamicResource(Label.TextColorProperty, "TextSecondary");
			externSourceLabel.SetBinding(Label.TextProperty, "GetModel.ExternSource");
			grid.Children.Add(externSourceLabel);

			var carAdvertsListView = new CarAdvertsListView();
			// Row 2 fills the remaining height; row 1 stays empty as a fixed 2-unit gap below the
			// label.
			Grid.SetRow(carAdvertsListView, 2);
			carAdvertsListView.SetBinding(CarAdvertsListView.CarAdvertsProperty, "CarAdverts");
			carAdvertsListView.SetValue(CarAdvertsListView.SingleItemProperty, true);
			// Binding to "." gives the list view the same binding context as the item.
			carAdvertsListView.SetBinding(BindableObject.BindingContextProperty, ".");
			grid.Children.Add(carAdvertsListView);

			return grid;
		}
	}
}
