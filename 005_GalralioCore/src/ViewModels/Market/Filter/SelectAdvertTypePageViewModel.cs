/*
 * An overlay page lets the user pick an advert type and month; it receives the encoded string and
 * returns a new one. UpdateData splits the incoming value into the two toggle selections, and
 * ApplyAsync joins them back with the filter item's helpers, stores the result and hides the
 * overlay. Apply is enabled only while a type is selected, and deselecting a type resets the month
 * to the first entry.
 */
using Galralio.Core.Common;
using Galralio.Core.Common.Reactive;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Navigation;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Controls;
using Galralio.Core.ViewModels.Market.Filter.Items;
using ReactiveUI;
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Galralio.Core.ViewModels.Market.Filter;

public class SelectAdvertTypePageViewModel : BaseOverlayVm<NavigationParameter<string>, NavigationResult<string>>
{
    #region Constructor

    public SelectAdvertTypePageViewModel()
    {
        // CanDeselectAll lets the type toggle end with no selection, which disables Apply.
        ItemsToggleControlViewModel = new ToggleControlConstantModelViewModel(null, null, 
            ConstantsDictionaries.NewAdvertTypeDictionary,null,
            item => item.Name)
        {
            CanDeselectAll = true
        };
        
        MonthsToggleControlViewModel = new ToggleControlConstantModelViewModel(null, null, 
            ConstantsDictionaries.NewAdvertTypeMonthDictionary, null,
            item => item.Name);

        // This subject is the Apply command's can-execute stream; it receives the throttled
        // selection state of the type toggle on the main thread.
        var value = new Subject<bool>();
        ApplyCommand = DebounceReactiveCommand.CreateFromTask(ApplyAsync, value.AsObservable());
        ItemsToggleControlViewModel
            .WhenAnyValue(vm => vm.SelectedItem)
            .ThrottleMs()
            .Select(item => item.IsSelected)
            .SubscribeOn(RxApp.MainThreadScheduler)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(isSelected =>
            {
                value.OnNext(isSelected);
            })
            .DisposeWith(SubscriptionDisposables);
        
        // Fires whenever the type toggle's selected item becomes unselected.
        ItemsToggleControlViewModel
            .WhenAnyValue(vm => vm.SelectedItem)
            .Where(item => !item.IsSelected)
            .Subscribe(_ =>
            {
                MonthsToggleControlViewModel.SetSelectedItem(MonthsToggleControlViewModel.Items.FirstOrDefault()?.Item);
            })
            .DisposeWith(SubscriptionDisposables);
    }
    #endregion


    #region Properties

    public ICommand ApplyCommand { get; }
    
    public ToggleControlConstantModelViewModel ItemsToggleControlViewModel { get; }

    public ToggleControlConstantModelViewModel MonthsToggleControlViewModel { get; }

    #endregion

    /// <summary>
    /// A null parameter leaves both toggles unchanged. A type with no matching item selects null,
    /// and a month with no matching item falls back to the first month.
    /// </summary>
    public override void UpdateData(NavigationParameter<string> parameter)
    {
        var separateValuesResult = MarketAdvertTypeFilterItemViewModel.ProduceValueToSeparateValues(parameter.Data);
        if (!separateValuesResult.HasValue)
        {
            return;
        }
        
        ItemsToggleControlViewModel.SetSelectedItem(ItemsToggleControlViewModel.Items.FirstOrDefault(item  =>
            (string?)item.Item.Value == separateValuesResult.Value.type)?.Item);
        MonthsToggleControlViewModel.SetSelectedItem(MonthsToggleControlViewModel.Items.FirstOrDefault(item  =>
            item.Item.Id == separateValuesResult.Value.month)?.Item 
                                                     ?? MonthsToggleControlViewModel.Items.FirstOrDefault()?.Item);
    }

    #region Private methods

    private Task ApplyAsync()
    {
        var selectedTypeItem = ItemsToggleControlViewModel.SelectedItem.Item;
        var selectedMonthItem = MonthsToggleControlViewModel.SelectedItem.Item;

        var typeValues = (string)selectedTypeItem.Value;
        
        // When the type's Id is 1 the month is dropped and the result is the bare type value;
        // otherwise a month with Id 3 gives the type followed by "s3", and Id 1 gives the type
        // followed by "1".
        var result = new NavigationResult<string>(
            MarketAdvertTypeFilterItemViewModel.JoinTypeAndMonth(
                typeValues, 
                selectedTypeItem.Id != 1 ? selectedMonthItem.Id : null));
        
        SetResult(result);
        return HideAsync();
    }

    #endregion
}
