/*
 * Shows an overlay where the user picks a sort order and a time period for search results, each
 * held in its own toggle control, and returns both choices to the caller as the overlay's result.
 * UpdateData seeds the two toggles from the navigation parameter, and ApplyCommand runs
 * ApplyAsync, which reads them back, sets the result, sends an analytics event and hides the
 * overlay. When ConstUtils.UseCarPage is true for the settings, the two market-deviation sorts
 * appear in their Imv form inside the toggle, and they are converted to and from the plain form at
 * the edges, so callers only deal with the plain values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Reactive;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Controls;

namespace Galralio.Core.ViewModels.Search
{
    public class SearchResultSelectSortPageViewModel :
        BaseOverlayVm<SearchResultSelectSortPageNavigationParameter, SearchResultSelectSortPageNavigationResult>
    {
        public SearchResultSelectSortPageViewModel(ISettingsService settingsService)
        {
            // Must be assigned before GetSearchSortTypeEnumerable is enumerated on the next line,
            // because that iterator reads _settings to choose the deviation variants.
            _settings = settingsService;
            // ToArray runs the iterator once, here, so the sort list follows the setting as it is
            // at construction and does not change later.
            var searchSortTypes = GetSearchSortTypeEnumerable().ToArray();
            SortTypesToggleControlViewModel = new ToggleControlViewModel<SearchSortType>
                (
                    items: searchSortTypes,
                    defaultItem: SearchSortType.TimeNew,
                    func: item => item.ToLocalizedString()
                );

            var searchPeriodTypes = GetSearchPeriodTypeEnumerable().VerifyToArray();
            SearchPeriodToggleControlViewModel = new ToggleControlViewModel<SearchPeriodType>
                (
                    items: searchPeriodTypes,
                    defaultItem: SearchPeriodType.HalfYear,
                    func: item => item.ToLocalizedString()
                );

            // Applying goes through ApplyAsync; the command is built with DebounceReactiveCommand
            // rather than a plain command.
            ApplyCommand = DebounceReactiveCommand.CreateFromTask(ApplyAsync);
        }

        public ICommand ApplyCommand { get; }

        public ToggleControlViewModel<SearchSortType> SortTypesToggleControlViewModel { get; }

        public ToggleControlViewModel<SearchPeriodType> SearchPeriodToggleControlViewModel { get; }

        public override void UpdateData(SearchResultSelectSortPageNavigationParameter parameter)
        {
            // With no parameter the toggles keep their constructor defaults, TimeNew and HalfYear.
            if (parameter is null)
                return;
            
            var select = parameter.SelectedSortType;
            // The toggle lists only the Imv deviation variants when this setting is on, so an
            // incoming plain value is swapped for its Imv twin; for example, PriceDiffAboveMarket
            // is selected as PriceDiffAboveMarketImv.
            if (ConstUtils.UseCarPage(_settings))
                select = select switch
                {
                    SearchSortType.PriceDiffBelowMarket => SearchSortType.PriceDiffBelowMarketImv,
                    SearchSortType.PriceDiffAboveMarket => SearchSortType.PriceDiffAboveMarketImv,
                    _ => select
                };

            SortTypesToggleControlViewModel.SetSelectedItem(select);
            SearchPeriodToggleControlViewModel.SetSelectedItem(parameter.SelectedPeriodType);
        }

        /// <summary>
        /// The result is set before the overlay is hidden, and the analytics event is built from
        /// that same result.
        /// </summary>
        private Task ApplyAsync()
        {
            var selectedSortType = SortTypesToggleControlViewModel.SelectedItem.Item;
            // Reverses the mapping in UpdateData so the caller gets plain values; for example,
            // PriceDiffBelowMarketImv comes back as PriceDiffBelowMarket.
            selectedSortType = selectedSortType switch
            {
                SearchSortType.PriceDiffBelowMarketImv => SearchSortType.PriceDiffBelowMarket,
                SearchSortType.PriceDiffAboveMarketImv => SearchSortType.PriceDiffAboveMarket,
                _ => selectedSortType
            };
            var result = new SearchResultSelectSortPageNavigationResult
                (
                    selectedPeriodType: SearchPeriodToggleControlViewModel.SelectedItem.Item,
                    selectedSortType: selectedSortType
                );

            SetResult(result);
            
            // Period labels: Today gives "day", ThreeDays "3day" and ThreeMonths "3month"; any
            // other period uses its lower-cased enum name, so Week gives "week" and HalfYear
            // "halfyear".
            ClickstreamProvider.Instance.Send(new LorvitraSearchSortApplyV1(
                periodType: result.SelectedPeriodType switch
                {
                    SearchPeriodType.Today => "day",
                    SearchPeriodType.ThreeDays => "3day",
                    SearchPeriodType.ThreeMonths => "3month",               
                    _ => result.SelectedPeriodType.ToString().ToLower()
                },
                type: result.SelectedSortType switch
                {
                    SearchSortType.TimeNew => "time_newer",
                    SearchSortType.TimeOld => "time_older",
                    SearchSortType.PriceDesc => "price_descending",
                    SearchSortType.PriceAsc => "price_ascending",
                    SearchSortType.MileageMin => "mileage_lower",
                    SearchSortType.MileageMax => "mileage_higher",
                    SearchSortType.YearNewer => "year_newer",
                    SearchSortType.YearOlder => "year_older",
                    SearchSortType.PriceDiffBelowMarket => "deviation_lower",
                    SearchSortType.PriceDiffBelowMarketImv => "deviation_lower",
                    SearchSortType.PriceDiffAboveMarket => "deviation_higher",
                    SearchSortType.PriceDiffAboveMarketImv => "deviation_higher",
                    _ => result.SelectedSortType.ToString()
                }));

            return HideAsync();
        }

        /// <summary>
        /// The order of the yields is the order shown in the toggle; only the last two items depend
        /// on the car-page setting.
        /// </summary>
        private IEnumerable<SearchSortType> GetSearchSortTypeEnumerable()
        {
            yield return SearchSortType.TimeNew;
            yield return SearchSortType.TimeOld;
            yield return SearchSortType.PriceDesc;
            yield return SearchSortType.PriceAsc;
            yield return SearchSortType.MileageMin;
            yield return SearchSortType.MileageMax;
            yield return SearchSortType.YearNewer;
            yield return SearchSortType.YearOlder;
            if(ConstUtils.UseCarPage(_settings))
            {
                yield return SearchSortType.PriceDiffBelowMarketImv;
                yield return SearchSortType.PriceDiffAboveMarketImv;
            }
            else
            {
                yield return SearchSortType.PriceDiffBelowMarket;
                yield return SearchSortType.PriceDiffAboveMarket;
            }
        }

        private IEnumerable<SearchPeriodType> GetSearchPeriodTypeEnumerable()
        {
            yield return SearchPeriodType.Today;
            yield return SearchPeriodType.ThreeDays;
            yield return SearchPeriodType.Week;
            yield return SearchPeriodType.Month;
            yield return SearchPeriodType.ThreeMonths;
            yield return SearchPeriodType.HalfYear;
        }
        
        private readonly ISettingsService _settings;
    }
}
