/*
 * A price range filter that keeps the user's selected minimum and maximum in step with a row of
 * recommended price ranges. Each change to either bound is matched against the recommendations,
 * and an exactly matching one is marked selected while all others are cleared. Tapping a
 * recommendation sends a clickstream event and copies its bounds into the selected values, which
 * runs the same matching again. The selected values are read from and written to a FilterModelDto,
 * and tariff restrictions set the allowed bounds, a description and an error template.
 */
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestResponses.FilterModels;
using Galralio.Core.Models.RestResponses.PromoCodes;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading;
using System.Threading.Tasks;

namespace Galralio.Core.ViewModels.Common.Filters
{
    public partial class PriceFilterItemViewModel : MinMaxFilterItemViewModel<int?>, IFilterViewModel, IFilterRestricted
    {
        public PriceFilterItemViewModel(string title, string placeholder = null, Func<Task> tap = null, IObservable<bool> canExecute = null, string fromPlaceholder = "от", string toPlaceholder = "до") : base(title, placeholder, tap, canExecute, fromPlaceholder, toPlaceholder)
        {
            // Assigned before the subscription below, because WhenAnyValue emits the current
            // values at once and the matching code enumerates this array.
            Recommendations = Array.Empty<SelectableItemVm<RecommendedPriceDto>>();

            this.WhenAnyValue(a => a.SelectedMinValue, a => a.SelectedMaxValue)
                .Subscribe(MinMaxSelectionChanged)
                .DisposeWith(SubscriptionDisposables);
        }

        public FilterActionsViewModel FilterActionsViewModel { get; set; }

        [Reactive]
        public SelectableItemVm<RecommendedPriceDto>[] Recommendations { get; private set; }

        public void SetRecommendations(RecommendedPriceDto[] recommendations)
        {
            recommendations ??= Array.Empty<RecommendedPriceDto>();

            this.Recommendations = recommendations
                .Select(CreatePriceRecommendationSelectableItem)
                .ToArray();

            // Re-runs matching against the new list, so a recommendation equal to the current
            // selection shows as selected straight away. For example, a selection of
            // 500000–1000000 selects a recommendation with From 500000 and To 1000000.
            MinMaxSelectionChanged((SelectedMinValue, SelectedMaxValue));
        }

        public Task FillFromAsync(FilterModelDto filterModel, CancellationToken cancellationToken = default)
        {
            if (filterModel == null)
            {
                return Task.CompletedTask;
            }

            SetValues(filterModel.PriceMin, filterModel.PriceMax, false, false);

            return Task.CompletedTask;
        }

        public void FillTo(FilterModelDto filterModel)
        {
            if (filterModel == null)
            {
                return;
            }

            filterModel.PriceMin = SelectedMinValue;
            filterModel.PriceMax = SelectedMaxValue;
        }

        /// <summary>
        /// Comparisons are on nullable ints, so two nulls count as equal, while a null against a
        /// value does not.
        /// </summary>
        public bool IsFilterTheSame(FilterModelDto filterModel)
        {
            if (filterModel == null)
            {
                return false;
            }

            if (filterModel.PriceMin != SelectedMinValue)
            {
                return false;
            }

            if (filterModel.PriceMax != SelectedMaxValue)
            {
                return false;
            }

            return true;
        }

        public void Restrict(FilterRestrictionsDto restrictions)
        {
            MinValue = restrictions.MinPrice;
            MaxValue = restrictions.MaxPrice;

            // A description is only built when IsRestricted returns false, and the error template
            // is only set when it returns true. So at most one of them is non-null after a call.
            Description = GenerateDescription();
            CommonErrorMessageTemplate = IsRestricted(restrictions) ? "Цена не входит в допустимый диапазон" : null;

            string GenerateDescription()
            {
                if (restrictions == null || IsRestricted(restrictions))
                {
                    return null;
                }

                // With both bounds present the text ends as " от <min> и до <max>". With one bound
                // only that part is appended.
                string result = "По условиям подключенного тарифа действует ограничение на цену авто:";

                if (restrictions.MinPrice.HasValue)
                {
                    result += $" от {restrictions.MinPrice.ToPrice()}";
                }

                if (restrictions.MinPrice.HasValue && restrictions.MaxPrice.HasValue)
                {
                    result += " и";
                }

                if (restrictions?.MaxPrice.HasValue == true)
                {
                    result += $" до {restrictions.MaxPrice.ToPrice()}";
                }

                return result;
            }
        }

        public bool CheckValid()
        {
            return GetIsValid();
        }

        private SelectableItemVm<RecommendedPriceDto> CreatePriceRecommendationSelectableItem(RecommendedPriceDto recomendation)
        {
            string description;
            if (recomendation != null)
            {
                // Each `is > 0` test also rules out null, so a zero, negative or missing bound is
                // treated as absent. Both present gives "from — to" joined with non-breaking
                // spaces.
                if (recomendation.From is > 0 and { } && recomendation.To is > 0 and { })
                {
                    description = $"{PriceToString(recomendation.From)}\u00a0—\u00a0{PriceToString(recomendation.To)}";
                }
                else if (recomendation.From is > 0 and { })
                {
                    description = $"от\u00a0{PriceToString(recomendation.From)}";
                }
                else if (recomendation.To is > 0 and { })
                {
                    description = $"до\u00a0{PriceToString(recomendation.To)}";
                }
                else
                {
                    description = string.Empty;
                }
            }
            else
            {
                // A null recommendation still becomes an item, with empty text.
                description = string.Empty;
            }

            return new SelectableItemVm<RecommendedPriceDto>(recomendation, description, RecommendationSelected, true);
        }

        private void MinMaxSelectionChanged((int?, int?) change)
        {
            // Both bounds must match exactly, with null matching null. When nothing matches, null
            // is passed on, which deselects every item.
            var selectedRecommendation = Recommendations.FirstOrDefault(a => a.Item.From == change.Item1 && a.Item.To == change.Item2);
            SelectRecommendation(selectedRecommendation);
        }

        private Task RecommendationSelected(SelectableItemVm<RecommendedPriceDto> recommendation)
        {
            // The event type depends on whether a FilterActionsViewModel was assigned.
            string recType = FilterActionsViewModel == null ? "filter_main" : "filter_price_fast";
            ClickstreamProvider.Instance.Send(new LorvitraFilterRecPriceV0(recommendation.Item.To, recommendation.IsSelected, recType, recommendation.Item.From));

            if (recommendation.IsSelected == false)
            {
                // Если пользователь снял выделение с рекомендации, то это не требует обновления значений
                return Task.CompletedTask;
            }

            // Setting the two values below fires the subscription, which re-matches and reselects
            // this same item because its bounds now equal the selection.
            SelectRecommendation(recommendation);

            SelectedMinValue = recommendation.Item.From;
            SelectedMaxValue = recommendation.Item.To;

            return Task.CompletedTask;
        }

        private void SelectRecommendation(SelectableItemVm<RecommendedPriceDto> recommendation)
        {
            foreach (var recommendationElement in Recommendations)
            {
                // With a null argument no element is equal, so all are cleared.
                recommendationElement.IsSelected = Equals(recommendationElement, recommendation);
            }
        }

        private static string PriceToString(int? price)
        {
            // Only values strictly above 1,000,000 use the million format, so exactly 1,000,000
            // goes through ToPrice. A null fails the pattern and is passed to ToPrice as well.
            return price is > 1_000_000 ? price.ToMillionPrice() : price.ToPrice();
        }
    }
}
