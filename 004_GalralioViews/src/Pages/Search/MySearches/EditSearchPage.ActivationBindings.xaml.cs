/*
 * Connects the edit-search page's controls to its view model while the page is active. The
 * controls are a region picker, a vehicle type picker, a free-tariff toggle, a read-only
 * description, and composite entry fields for manufacture country, brand and models. Each entry
 * field group takes its text, value, tap and clear commands from a matching sub-object on the view
 * model. The brand and model groups also take validation state. Every binding is created inside
 * one activation block and added to its disposable set, so the bindings exist only during an
 * activation of the page.
 */
namespace Galralio.Views.Pages.Search.MySearches;

using System.Reactive.Disposables;
using Base;
using Core.Navigation.Attributes;
using Core.ViewModels.Search.MySearches;
using Extensions.Styles;
using ReactiveUI;
using ReactiveUI.Validation.Extensions;

[PagePresentation(typeof(EditSearchPageViewModel))]
public partial class EditSearchPage : ToolbarContentPage<EditSearchPageViewModel>
{
    /// <summary>
    /// WhenActivated runs this block on each activation and disposes everything added to
    /// disposables on deactivation. Bindings are therefore rebuilt per activation instead of piling
    /// up across repeated navigations.
    /// </summary>
    protected override void OnViewModelSet() => this.WhenActivated(
        disposables =>
        {
            // Регион публикации.
            this.BindInOut(
                    ViewModel,
                    vm => vm.DorviraBeforePublicationRegion,
                    view => view.InBeforePublicationRegionPicker.SelectedItem)
                
                .DisposeWith(disposables);

            // Тип транспорта
            this.BindInOut(
                    ViewModel,
                    vm => vm.VehicleType,
                    view => view.InVehicleTypePicker.SelectedItem)
                .DisposeWith(disposables);

            // Страна производства
            this.OneWayBind(
                    ViewModel,
                    vm => vm.CountryManufacture!.Title,
                    view => view.ManufactureCountryEntryField.Placeholder)
                .DisposeWith(disposables);
            
            // The null-forgiving operators in these selectors only silence nullable warnings. They
            // add no runtime check that CountryManufacture is set.
            this.BindInOut(
                    ViewModel,
                    vm => vm.CountryManufacture!.Value,
                    view => view.ManufactureCountryEntryField.Value)
                
                .DisposeWith(disposables);
            
            // Commands flow one way. The view model supplies them and the field invokes them, so a
            // new command assigned on the view model is pushed to the field.
            this.OneWayBind(
                    ViewModel,
                    vm => vm.CountryManufacture!.TapCommand!,
                    view => view.ManufactureCountryEntryField.SelectionCommand)
                .DisposeWith(disposables);
            
            this.OneWayBind(
                    ViewModel,
                    vm => vm.CountryManufacture!.ClearCommand!,
                    view => view.ManufactureCountryEntryField.CloseCommand)
                .DisposeWith(disposables);
            
            // The filter's action caption uses BindInOut, like the pickers, rather than
            // OneWayBind.
            this.BindInOut(
                    ViewModel,
                    vm => vm.MarksAndModelsActionText,
                    view => view.InMarksAndModelsFilter.ActionText)
                
                .DisposeWith(disposables);

            // Только бесплатные марки 
            this.BindInOut(
                    ViewModel,
                    vm => vm.IsFreeTariff,
                    view => view.InFreeTariffToggle.IsToggled)
                
                .DisposeWith(disposables);

            // The description is bound one way, so text typed into the editor is never written
            // back to DescriptionSelectedOrExcludedBrands.
            this.OneWayBind(
                    ViewModel,
                    vm => vm.DescriptionSelectedOrExcludedBrands,
                    view => view.EditorDescription.Text)
                
                .DisposeWith(disposables);

            // The free-tariff toggle's warning action is ShowTariffsCommand from the view model.
            this.OneWayBind(
                    ViewModel,
                    vm => vm.ShowTariffsCommand,
                    view => view.InFreeTariffToggle.WarningCommand)
                .DisposeWith(disposables);

            // Бренд
            this.BindInOut(
                    ViewModel,
                    vm => vm.Brand!.Placeholder,
                    view => view.InBrandSelectionEntryField.Placeholder)
                .DisposeWith(disposables);

            // In the country and model groups, the view-model Title fills the field's Placeholder.
            // Here Placeholder maps to Placeholder and Title maps to Title.
            this.OneWayBind(
                    ViewModel,
                    vm => vm.Brand!.Title,
                    view => view.InBrandSelectionEntryField.Title)
                .DisposeWith(disposables);
            
            this.BindInOut(
                    ViewModel,
                    vm => vm.Brand!.Value,
                    view => view.InBrandSelectionEntryField.Value)
                
                .DisposeWith(disposables);
            
            this.OneWayBind(
                    ViewModel,
                    vm => vm.Brand!.TapCommand!,
                    view => view.InBrandSelectionEntryField.SelectionCommand)
                .DisposeWith(disposables);
            
            this.OneWayBind(
                    ViewModel,
                    vm => vm.Brand!.ClearCommand!,
                    view => view.InBrandSelectionEntryField.CloseCommand)
                .DisposeWith(disposables);
            
            // IsValid and CommonErrorMessage carry the brand's validation result into the field's
            // IsValid and ErrorMessage.
            this.BindInOut(
                    ViewModel,
                    vm => vm.Brand!.IsValid,
                    view => view.InBrandSelectionEntryField.IsValid)
                
                .DisposeWith(disposables);
            
            this.BindInOut(
                    ViewModel,
                    vm => vm.Brand!.CommonErrorMessage,
                    view => view.InBrandSelectionEntryField.ErrorMessage)
                
                .DisposeWith(disposables);

            // Модель
            this.BindInOut(
                    ViewModel,
                    vm => vm.Models!.IsAvailable,
                    view => view.InModelsSelectionEntryField.IsVisible)
                
                .DisposeWith(disposables);
            // Models.IsAvailable, bound just above, controls whether this whole field is visible.
            // Models.Title supplies its placeholder text.
            this.OneWayBind(
                    ViewModel,
                    vm => vm.Models!.Title,
                    view => view.InModelsSelectionEntryField.Placeholder)
                .DisposeWith(disposables);
            
            this.BindInOut(
                    ViewModel,
                    vm => vm.Models!.Value,
                    view => view.InModelsSelectionEntryField.Value)
                
                .DisposeWith(disposables);
            
            this.OneWayBind(
                    ViewModel,
                    vm => vm.Models!.TapCommand!,
                    view => view.InModelsSelectionEntryField.SelectionCommand)
                .DisposeWith(disposables);
            
            this.OneWayBind(
                    ViewModel,
                    vm => vm.Models!.ClearCommand!,
                    view => view.InModelsSelectionEntryField.CloseCommand)
                .DisposeWith(disposables);
            
            // This is the same validation pair as the brand group, taken from the Models
            // sub-object.
            this.BindInOut(
                    ViewModel,
                    vm => vm.Models!.IsValid,
                    view => view.InModelsSelectionEntryField.IsValid)
                
                .DisposeWith(disposables);
            
            this.BindInOut(
                    ViewModel,
                    vm => vm.Models!.CommonErrorMessage,
                    view => view.InModelsSelectionEntryField.ErrorMessage)
                
                .DisposeWith(disposables);
        });
}
