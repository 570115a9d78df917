/*
 * Connects the named filter controls of the listings filter page to sections of the view model,
 * right after the XAML tree is built. Most menus get one binding per property, all under a single
 * section path such as Mileage, SellerType, WheelDrive, EngineType or EngineVolume. OwnersCount
 * and HandDrive are instead handed their whole section as the control's binding context. These
 * paths resolve against the binding context each control inherits from the page.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Market.Filter;
using Galralio.Views.Base;
using Galralio.Views.Controls;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Market.Filter
{
    /// <summary>
    /// Фильтры в разделе Объявления
    /// </summary>
    [PagePresentation(typeof(MarketFilterPageViewModel))]
    public partial class MarketFilterPage : ToolbarContentPage<MarketFilterPageViewModel>
    {
        public MarketFilterPage()
        {
            // InitializeComponent must run before BindFilters, because it creates the named
            // controls that BindFilters uses; before that call they are null.
            InitializeComponent();
            BindFilters();
        }

        private void BindFilters()
        {
            // Mileage uses a min/max view, so it binds two separate selected values, a placeholder
            // and an after-editing command, and has no single Value.
            MileageMinMaxFilterMenu.SetBinding(MinMaxFilterView.PlaceholderProperty, "Mileage.ToPlaceholder");
            MileageMinMaxFilterMenu.SetBinding(MinMaxFilterView.MinValueProperty, "Mileage.SelectedMinValue");
            MileageMinMaxFilterMenu.SetBinding(MinMaxFilterView.MaxValueProperty, "Mileage.SelectedMaxValue");
            MileageMinMaxFilterMenu.SetBinding(MinMaxFilterView.AfterEditingCommandProperty, "Mileage.AfterEditingCommand");

            // Making the OwnersCount section the control's binding context means the control's own
            // bindings resolve against that section, not against the page's context.
            OwnersCountMenu.SetBinding(BindableObject.BindingContextProperty, "OwnersCount");

            HandDriveMenu.SetBinding(BindableObject.BindingContextProperty, "HandDrive");

            SellerTypeMenu.SetBinding(FilterMenuView.TitleProperty, "SellerType.Title");
            SellerTypeMenu.SetBinding(FilterMenuView.ValueProperty, "SellerType.Value");
            SellerTypeMenu.SetBinding(FilterMenuView.TapCommandProperty, "SellerType.TapCommand");
            SellerTypeMenu.SetBinding(FilterMenuView.ClearCommandProperty, "SellerType.ClearCommand");

            // The wheel drive menu is shown or hidden according to the section's IsAvailable
            // value.
            WheelDriveMenu.SetBinding(VisualElement.IsVisibleProperty, "WheelDrive.IsAvailable");
            WheelDriveMenu.SetBinding(FilterMenuView.TitleProperty, "WheelDrive.Title");
            WheelDriveMenu.SetBinding(FilterMenuView.ValueProperty, "WheelDrive.Value");
            WheelDriveMenu.SetBinding(FilterMenuView.TapCommandProperty, "WheelDrive.TapCommand");
            WheelDriveMenu.SetBinding(FilterMenuView.ClearCommandProperty, "WheelDrive.ClearCommand");

            EngineTypeMenu.SetBinding(FilterMenuView.TitleProperty, "EngineType.Title");
            EngineTypeMenu.SetBinding(FilterMenuView.PlaceholderProperty, "EngineType.Placeholder");
            EngineTypeMenu.SetBinding(FilterMenuView.ValueProperty, "EngineType.Value");
            EngineTypeMenu.SetBinding(FilterMenuView.TapCommandProperty, "EngineType.TapCommand");
            EngineTypeMenu.SetBinding(FilterMenuView.ClearCommandProperty, "EngineType.ClearCommand");

            EngineVolumeMenu.SetBinding(FilterMenuView.TitleProperty, "EngineVolume.Title");
            EngineVolumeMenu.SetBinding(FilterMenuView.PlaceholderProperty, "EngineVolume.Placeholder");
            EngineVolumeMenu.SetBinding(FilterMenuView.ValueProperty, "EngineVolume.Value");
        }
    }
}
