/*
 * Backs a page that edits the vehicle-history part of a search filter: it holds toggle, checkbox
 * and range controls, loads them from the filter passed in on navigation, and writes them back
 * when the user applies. Prepare must run before ApplyFilterCommand, since it stores the parameter
 * whose Filter object is later overwritten in place. The constructor combines change streams from
 * every control into a flag that enables ClearFilterCommand only while at least one constraint is
 * active. Each control's state maps to a nullable filter field, where null means no constraint.
 */
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Common.Filters;
using Galralio.Core.ViewModels.Controls;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Galralio.Core.ViewModels.Search
{
    public class SearchAutotekaFilterPageViewModel : BasePageViewModel<SearchAutotekaFilterPageNavigationParameter, SearchAutotekaFilterPageNavigationResult>
    {
        /// <summary>
        /// Upper bound of the owner-count choices; GetMaxOwnersInPts builds items "1" to this
        /// value, and Prepare falls back to the first item for larger counts.
        /// </summary>
        private const int MaxOwnersInPtsSupported = 5;

        /// <summary>
        /// Kept from Prepare so ApplyFilterAsync can write into the same filter object; it stays
        /// null if Prepare never ran, and then applying writes nothing.
        /// </summary>
        private SearchAutotekaFilterPageNavigationParameter? _parameter = null;

        public SearchAutotekaFilterPageViewModel()
        {
            Mileage = CreateNevermindYesNoViewModel(null, o =>
            {
                if (o?.Id is NevermindYesNoEnum.Yes) return "Реальный";
                if (o?.Id is NevermindYesNoEnum.No) return "Скручен";
                return "Неважно";
            });
            RestrictionsOnRegistration = CreateNevermindYesNoViewModel(null, o =>
            {
                if (o?.Id is NevermindYesNoEnum.Yes) return "Есть";
                if (o?.Id is NevermindYesNoEnum.No) return "Нет";
                return "Неважно";
            });
            Stealing = CreateNevermindYesNoViewModel(null, o =>
            {
                if (o?.Id is NevermindYesNoEnum.Yes) return "Есть";
                if (o?.Id is NevermindYesNoEnum.No) return "Нет";
                return "Неважно";
            });
            // Pts only offers No and Yes, with No first as the default, so it can never hold
            // Nevermind; the label function shows No as the "don't care" text.
            Pts = CreateYesNoViewModel("ПТС", o => o?.Id is NevermindYesNoEnum.Yes ? "Оригинал" : "Неважно");
            InPledge = CreateNevermindYesNoViewModel("В залоге");
            WorkInTaxi = CreateNevermindYesNoViewModel("Работа в такси");
            WorkInCarSharing = CreateNevermindYesNoViewModel("Работа в каршеринге");
            // This overload fixes the item order, so Nevermind is first and becomes both the
            // initial and the reset selection.
            CarImported = CreateNevermindYesNoViewModel("Ввоз из-за границы", NevermindYesNoEnum.Nevermind, NevermindYesNoEnum.No, NevermindYesNoEnum.Yes,
                o =>
                {
                    if (o?.Id is NevermindYesNoEnum.Yes) return "Ввезен";
                    if (o?.Id is NevermindYesNoEnum.No) return "Не ввезен";
                    return "Неважно";
                });

            // Materialized once so the same item instances serve as both the item list and the
            // initial selection, which is the label entry.
            var maxOwnersInPts = GetMaxOwnersInPts().ToArray();
            MaxOwnersInPts = new ToggleControlViewModel<string>("Максимум владельцев по ПТС", maxOwnersInPts, maxOwnersInPts.First());

            AutotekaDorviraPlacements = new AutotekaPlacementsFilterViewModel("Сколько размещений на Авито", null, null, null, "от", "до");

            // Each of these streams emits its current values at subscription, so the CombineLatest
            // below produces its first result at once rather than waiting for user input.
            var autotekaNoCrashesObservable = this.WhenAnyValue(o => o.AutotekaNoCrashes, o => o.AutotekaMinorCrashes, o => o.AutotekaMajorCrashes)
                                                  .ToSignal();

            // The eight toggles exceed what one ToSignal call is used for here, so a selector
            // collapses the values into Unit directly.
            var togglesObservable = this.WhenAnyValue(o => o.Mileage.SelectedItem,
                                                      o => o.Stealing.SelectedItem,
                                                      o => o.RestrictionsOnRegistration.SelectedItem,
                                                      o => o.Pts.SelectedItem,
                                                      o => o.InPledge.SelectedItem,
                                                      o => o.WorkInTaxi.SelectedItem,
                                                      o => o.WorkInCarSharing.SelectedItem,
                                                      o => o.CarImported.SelectedItem,
                                                      (_, _, _, _, _, _, _, _) => Unit.Default);

            var dorviraPlacementsObservable = this.WhenAnyValue(o => o.MaxOwnersInPts.SelectedItem,
                                                              o => o.AutotekaDorviraPlacements.SelectedMinValue,
                                                              o => o.AutotekaDorviraPlacements.SelectedMaxValue)
                                                .ToSignal();

            // Any change recomputes AnyFilterSet from scratch; AutotekaHasInfo is not among the
            // watched properties, so changing it alone does not re-evaluate the flag.
            var anyValueChangedObservable = Observable.CombineLatest(autotekaNoCrashesObservable, togglesObservable, dorviraPlacementsObservable)
                                                      .Select(_ => AnyFilterSet());

            ClearFilterCommand = this.CreateCommandFromTask(ClearFilterAsync, anyValueChangedObservable);
            ApplyFilterCommand = this.CreateCommandFromTask(ApplyFilterAsync);
        }

        [Reactive]
        public bool AutotekaNoCrashes { get; set; }

        [Reactive]
        public bool AutotekaMinorCrashes { get; set; }

        [Reactive]
        public bool AutotekaMajorCrashes { get; set; }

        [Reactive]
        public bool AutotekaHasInfo { get; set; }

        public ToggleControlViewModel<BaseDto<NevermindYesNoEnum>> CarImported { get; }

        public ToggleControlViewModel<BaseDto<NevermindYesNoEnum>> Mileage { get; }

        public ToggleControlViewModel<BaseDto<NevermindYesNoEnum>> Stealing { get; }

        public ToggleControlViewModel<BaseDto<NevermindYesNoEnum>> RestrictionsOnRegistration { get; }

        public ToggleControlViewModel<BaseDto<NevermindYesNoEnum>> Pts { get; }

        public ToggleControlViewModel<BaseDto<NevermindYesNoEnum>> InPledge { get; }

        public ToggleControlViewModel<BaseDto<NevermindYesNoEnum>> WorkInCarSharing { get; }

        public ToggleControlViewModel<BaseDto<NevermindYesNoEnum>> WorkInTaxi { get; }

        public ToggleControlViewModel<string> MaxOwnersInPts { get; }

        /// <summary>
        /// Replaceable through the reactive setter, which is why the placement stream is built with
        /// WhenAnyValue on its nested properties rather than subscribing to one instance.
        /// </summary>
        [Reactive]
        public AutotekaPlacementsFilterViewModel AutotekaDorviraPlacements { get; private set; }

        public ICommand ClearFilterCommand { get; }

        public ICommand ApplyFilterCommand { get; }

        /// <summary>
        /// Copies every non-null filter field into the controls; a null filter leaves all controls
        /// at their constructor defaults.
        /// </summary>
        public override void Prepare(SearchAutotekaFilterPageNavigationParameter parameter)
        {
            _parameter = parameter;

            if (_parameter?.Filter is not { } filter)
            {
                return;
            }

            // Null checkbox fields leave the current value unchanged rather than forcing false.
            if (filter.AutotekaNoCrashes is { } autotekaNoCrashes)
            {
                AutotekaNoCrashes = autotekaNoCrashes;
            }

            if (filter.AutotekaMinorCrashes is { } autotekaMinorCrashes)
            {
                AutotekaMinorCrashes = autotekaMinorCrashes;
            }

            if (filter.AutotekaMajorCrashes is { } autotekaMajorCrashes)
            {
                AutotekaMajorCrashes = autotekaMajorCrashes;
            }

            if (filter.AutotekaHasInfo is { } autotekaHasInfo)
            {
                AutotekaHasInfo = autotekaHasInfo;
            }

            if (filter.AutotekaDorviraMinPlacementsCount is { } minPlacementsCount)
            {
                AutotekaDorviraPlacements.SelectedMinValue = minPlacementsCount;
            }

            if (filter.AutotekaDorviraMaxPlacementsCount is { } maxPlacementsCount)
            {
                AutotekaDorviraPlacements.SelectedMaxValue = maxPlacementsCount;
            }

            Select(Mileage, filter.AutotekaIsRealMileage);
            Select(Stealing, filter.AutotekaIsStealing);
            Select(RestrictionsOnRegistration, filter.AutotekaIsRestrictions);
            // Passing false maps a null field to No, because Pts has no Nevermind item and looking
            // one up would find nothing.
            Select(Pts, filter.AutotekaIsOriginalPts, false);
            Select(InPledge, filter.AutotekaIsPledged);
            Select(WorkInTaxi, filter.AutotekaWasInTaxi);
            Select(WorkInCarSharing, filter.AutotekaWasInCarSharing);
            SelectOwnersInPts(filter.AutotekaMaxOwnersCount);
            Select(CarImported, filter.AutotekaIsImport);

            // A count of 1 to 5 selects the item with that text, for example 3 selects "3"; null
            // or a count above 5 selects the first, label, item; a count below 1 matches no item,
            // and Single then throws.
            void SelectOwnersInPts(int? value)
            {
                var controlViewModel = MaxOwnersInPts;
                SelectableItemVm<string>? selectedItem = controlViewModel.Items.First();
                if (value is { } intValue && intValue <= MaxOwnersInPtsSupported)
                {
                    var valueStr = intValue.ToString();
                    selectedItem = controlViewModel.Items.Single(o => o.Item == valueStr);
                }
                controlViewModel.SelectedItem = selectedItem;
            }

            // Maps null to Nevermind (or No when hasNeverMind is false), true to Yes and false to
            // No, then selects by Id, so the result does not depend on item order; Single throws
            // if the toggle lacks that Id.
            void Select(ToggleControlViewModel<BaseDto<NevermindYesNoEnum>> toggleControlViewModel, bool? valueBool, bool hasNeverMind = true)
            {
                var value = hasNeverMind ? NevermindYesNoEnum.Nevermind : NevermindYesNoEnum.No;
                if (valueBool is { } valueB)
                {
                    value = valueB ? NevermindYesNoEnum.Yes : NevermindYesNoEnum.No;
                }
                var item = toggleControlViewModel.Items.Single(o => o.Item?.Id == value);
                toggleControlViewModel.SelectedItem = item;
            }
        }

        /// <summary>
        /// Fills a throwaway DTO with the current control state and counts its set fields, so the
        /// clear button uses the same rules as the stored filter without touching the real one.
        /// </summary>
        private bool AnyFilterSet()
        {
            var dto = new FilterModelDto();
            FillFilter(dto);
            var count = AutotekaUtils.GetAutotekaSelectedFiltersCount(dto);
            return count > 0;
        }

        /// <summary>
        /// Returns each toggle to its first item, which is the Nevermind or label entry for every
        /// toggle except Pts, where it is No; AutotekaHasInfo is left as it is.
        /// </summary>
        private Task ClearFilterAsync()
        {
            AutotekaNoCrashes = false;
            AutotekaMinorCrashes = false;
            AutotekaMajorCrashes = false;
            Reset(InPledge);
            Reset(WorkInTaxi);
            Reset(WorkInCarSharing);
            Reset(MaxOwnersInPts);
            Reset(Mileage);
            Reset(Stealing);
            Reset(RestrictionsOnRegistration);
            Reset(Pts);
            Reset(CarImported);
            // The placement range is cleared through its own command rather than by setting its
            // values here.
            AutotekaDorviraPlacements.ClearCommand.InvokeCommand();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Writes the controls into the parameter's filter object in place; the returned result
        /// carries no data, so the caller reads the changes from the filter it passed in.
        /// </summary>
        private Task ApplyFilterAsync()
        {
            FillFilter();

            Result = new SearchAutotekaFilterPageNavigationResult();
            return NavigationManager.CloseAsync(this);
        }

        private void Reset(ToggleControlViewModel toggleControl)
        {
            toggleControl.SelectedItem = toggleControl.Items.First();
        }

        /// <summary>
        /// Targets the filter received in Prepare; AnyFilterSet uses the overload below with a
        /// fresh DTO instead.
        /// </summary>
        private void FillFilter()
        {
            FillFilter(_parameter?.Filter);
        }

        private void FillFilter(AutotekaFilterDto filter)
        {
            // Guards the Prepare-less case, where _parameter and its Filter are null.
            if (filter == null)
            {
                return;
            }

            // Every field is overwritten, including with null, so a control set to its neutral
            // state removes any earlier constraint from the filter.
            filter.AutotekaHasInfo = GetFilterProperty(AutotekaHasInfo);
            filter.AutotekaNoCrashes = GetFilterProperty(AutotekaNoCrashes);
            filter.AutotekaMinorCrashes = GetFilterProperty(AutotekaMinorCrashes);
            filter.AutotekaMajorCrashes = GetFilterProperty(AutotekaMajorCrashes);
            filter.AutotekaIsOriginalPts = GetFilterProperty(Pts);
            filter.AutotekaIsRealMileage = GetFilterProperty(Mileage);
            filter.AutotekaIsStealing = GetFilterProperty(Stealing);
            filter.AutotekaIsRestrictions = GetFilterProperty(RestrictionsOnRegistration);
            filter.AutotekaIsPledged = GetFilterProperty(InPledge);
            filter.AutotekaWasInTaxi = GetFilterProperty(WorkInTaxi);
            filter.AutotekaWasInCarSharing = GetFilterProperty(WorkInCarSharing);
            filter.AutotekaMaxOwnersCount = GetFilterProperty(MaxOwnersInPts);
            filter.AutotekaIsImport = GetFilterProperty(CarImported);
            filter.AutotekaDorviraMinPlacementsCount = GetFilterProperty(AutotekaDorviraPlacements.SelectedMinValue);
            filter.AutotekaDorviraMaxPlacementsCount = GetFilterProperty(AutotekaDorviraPlacements.SelectedMaxValue);
        }

        private static ToggleControlViewModel<BaseDto<NevermindYesNoEnum>> CreateYesNoViewModel(string title, Func<BaseDto<NevermindYesNoEnum>?, string> func)
        {
            // Two items only, No first, so a new or reset Pts toggle sits on No.
            var items = new[] { new BaseDto<NevermindYesNoEnum> { Id = NevermindYesNoEnum.No }, new BaseDto<NevermindYesNoEnum> { Id = NevermindYesNoEnum.Yes } };
            return new ToggleControlViewModel<BaseDto<NevermindYesNoEnum>>(title, items, items.First(), func);
        }

        private static ToggleControlViewModel<BaseDto<NevermindYesNoEnum>> CreateNevermindYesNoViewModel(string title, Func<BaseDto<NevermindYesNoEnum>?, string>? func = null)
        {
            // Fallback label that shows the item's localized name; used when no label function is
            // supplied, as for InPledge, WorkInTaxi and WorkInCarSharing.
            static string ConvertToString(BaseDto<NevermindYesNoEnum>? item) => item?.Name ?? string.Empty;

            // Item order, and so the default and reset selection, follows whatever order
            // LocalizedEnumValues returns.
            var items = Extensions.EnumExtensions.LocalizedEnumValues<NevermindYesNoEnum>().ToList();
            return new ToggleControlViewModel<BaseDto<NevermindYesNoEnum>>(title, items, items.First(), func ?? ConvertToString);
        }

        private static ToggleControlViewModel<BaseDto<NevermindYesNoEnum>> CreateNevermindYesNoViewModel(string title, NevermindYesNoEnum item0, NevermindYesNoEnum item1, NevermindYesNoEnum item2,
            Func<BaseDto<NevermindYesNoEnum>?, string> func)
        {
            var all = Extensions.EnumExtensions.LocalizedEnumValues<NevermindYesNoEnum>().ToArray();
            // Single throws if a requested value is missing from the localized list or appears
            // more than once.
            var items = new[] { all.Single(o => o.Id == item0), all.Single(o => o.Id == item1), all.Single(o => o.Id == item2) };
            static string ConvertToString(BaseDto<NevermindYesNoEnum>? item) => item?.Name ?? string.Empty;
            return new ToggleControlViewModel<BaseDto<NevermindYesNoEnum>>(title, items, items.First(), func ?? ConvertToString);
        }

        /// <summary>
        /// Parses the selected text as the owner limit: "3" yields 3, while the label item does not
        /// parse and yields null, meaning no limit.
        /// </summary>
        private static int? GetFilterProperty(ToggleControlViewModel<string> toggleControlViewModel)
        {
            int? valueInt = default;
            var valueStr = toggleControlViewModel.SelectedItem?.Item;
            if (!string.IsNullOrEmpty(valueStr) && valueStr != "Любое" && int.TryParse(valueStr, out var intValue))
            {
                valueInt = intValue;
            }

            return valueInt;
        }

        /// <summary>
        /// Nevermind and a missing selection both yield null; any enum value outside the three
        /// known ones throws rather than being silently dropped.
        /// </summary>
        private static bool? GetFilterProperty(ToggleControlViewModel<BaseDto<NevermindYesNoEnum>> toggleControlViewModel)
        {
            bool? valueBool = default;
            if (toggleControlViewModel.SelectedItem?.Item?.Id is { } value)
            {
                valueBool = value switch
                {
                    NevermindYesNoEnum.Nevermind => default,
                    NevermindYesNoEnum.Yes => true,
                    NevermindYesNoEnum.No => false,
                    _ => throw new NotSupportedException(value.ToString()),
                };
            }

            return valueBool;
        }

        /// <summary>
        /// An unchecked box becomes null rather than false, so checkboxes can only add a
        /// constraint, never require its absence.
        /// </summary>
        private static bool? GetFilterProperty(bool value) => value ? true : default(bool?);
        private static int? GetFilterProperty(int? value) => value is { } intValue ? intValue : default(int?);

        /// <summary>
        /// Yields six items in order: the "don't care" label, then "1" to "5"; the label must stay
        /// first because Reset and Prepare select the first item as "no limit".
        /// </summary>
        private static IEnumerable<string> GetMaxOwnersInPts()
        {
            yield return "Неважно";
            foreach (var item in Enumerable.Range(1, MaxOwnersInPtsSupported).Select(item => item.ToString()))
            {
                yield return item;
            }
        }
    }
}
