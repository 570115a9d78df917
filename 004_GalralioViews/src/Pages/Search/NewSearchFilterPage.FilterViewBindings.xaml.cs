/*
 * Connects the filter panel's bindable properties to view-model paths by name once the page's XAML
 * is loaded. Initialize loads the components and then runs BindViewModel, which calls Bind for
 * each pair of a panel property name and a binding path. Bind uses reflection to find the matching
 * static BindableProperty field on the panel's runtime type and binds it.
 */
using System.Reflection;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.Filter;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Search
{
	/// <summary>
	/// Страница фильтров поиска
	/// </summary>
	[PagePresentation(typeof(NewSearchFilterPageViewModel))]
	public partial class NewSearchFilterPage : Base.ToolbarContentPage<NewSearchFilterPageViewModel>
	{
		#region Методы

		/// <summary>
		/// Метод, который инициализирует страницу фильтров поиска
		/// </summary>
		private void Initialize()
		{
			InitializeComponent();
			// Bindings are set only after InitializeComponent has loaded the page's components.
			BindViewModel();
		}

		/// <summary>
		/// Метод, который биндит данные вью-модели
		/// </summary>
		private void BindViewModel()
		{
			// Each pair is a panel property name without the "Property" suffix plus a dotted
			// binding path, e.g. "TextBrand" binds TextBrandProperty to Brand.Value.
			Bind("DorviraBeforePublicationRegion", "DorviraBeforePublicationRegion");

			Bind("VehicleType", "VehicleType");

			Bind("LabelManufacture", "CountryManufacture.Title");

			Bind("TextManufacture", "CountryManufacture.Value");

			Bind("TapManufacture", "CountryManufacture.TapCommand");

			Bind("ClearManufacture", "CountryManufacture.ClearCommand");

			Bind("MarkModel", "MarksAndModelsActionText");

			Bind("FreeTariffCheckBoxState", "IsFreeTariff");

			Bind("DescriptionSelectedOrExcludedBrands", "DescriptionSelectedOrExcludedBrands");

			Bind("RedirectTariffCommand", "ShowTariffsCommand");

			Bind("PlaceholderBrand", "Brand.Placeholder");

			Bind("LabelBrand", "Brand.Title");

			Bind("TextBrand", "Brand.Value");

			Bind("TapBrand", "Brand.TapCommand");

			Bind("ClearBrand", "Brand.ClearCommand");

			Bind("IsErrorBrand", "Brand.IsValid");

			Bind("ErrorMessageBrand", "Brand.CommonErrorMessage");

			Bind("IsEnabledBrandModel", "Models.IsAvailable");

			Bind("LabelBrandModel", "Models.Title");

			Bind("TextBrandModel", "Models.Value");

			Bind("TapModel", "Models.TapCommand");

			Bind("ClearModel", "Models.ClearCommand");

			Bind("IsErrorModel", "Models.IsValid");
		}

		/// <summary>
		/// Метод, который привязывает свойство панели фильтров к пути во вью-модели
		/// </summary>
		private void Bind(string targetProperty, string path)
		{
			// FlattenHierarchy lets public static fields declared on the panel's base types be
			// found too.
			var field = FilterView.GetType().GetField(targetProperty + "Property",
				BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);

			// A missing field or a non-BindableProperty value is skipped silently, so a misspelled
			// name binds nothing and raises no error.
			if (field?.GetValue(null) is BindableProperty property)
				FilterView.SetBinding(property, new Binding(path));
		}

		#endregion
	}
}
