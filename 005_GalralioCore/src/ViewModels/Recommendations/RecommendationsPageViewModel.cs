/*
 * Shows a list of recommended car adverts and records which ones the user actually saw. Items come
 * either from the navigation parameter in Prepare or, when none were passed, from the recommender
 * the first time the page appears. The ids of visible adverts are collected as the list reports
 * them and sent to the recommender in one batch when the page is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Helpers;
using Galralio.Core.Common.Logger;
using Galralio.Core.Common.Utils;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Recommender;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Search.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Recommendations
{
    public class RecommendationsPageViewModel : BasePageViewModel<RecommendationsNavigationParameter>
    {
        private readonly IRecommenderManager _recommenderManager;
        private readonly ReactiveCommand<SearchResultItemViewModel, SearchResultCarActionsPageNavigationResult> _showActionsCommand;

        public CarAdvertsViewModel CarAdverts { get; private set; }

        /// <summary>
        /// Prepare clears this flag, so LoadDataAsync skips the request and does not replace the
        /// items that were passed in.
        /// </summary>
        private bool _loadRecommendations = true;
        /// <summary>
        /// A set, so an advert that scrolls into view several times is reported only once.
        /// </summary>
        private readonly HashSet<int> _visibleCarAdvertIds = new();

        public RecommendationsPageViewModel(IRecommenderManager recommenderManager)
        {
            _recommenderManager = recommenderManager;
            CarAdverts = new CarAdvertsViewModel();
            CarAdverts.ItemsBecameVisible += ItemsBecameVisible;
            _showActionsCommand = this.CreateCommandFromTask<SearchResultItemViewModel, SearchResultCarActionsPageNavigationResult>(ShowActionsAsync);

            // Only the first appearance triggers loading. Later appearances keep the current
            // items.
            IsFirstAppearingObservable
                .ToSignal()
                .InvokeCommand(this.CreateCommandFromTask(LoadDataAsync, awaitWhenBusy: true))
                .DisposeWith(SubscriptionDisposables);
        }

        public override void Prepare(RecommendationsNavigationParameter parameter)
        {
            _loadRecommendations = false;
            SetItems(parameter.Items, parameter.UseImv);
        }

        protected override void Dispose(bool isDisposing)
        {
            // Unsubscribed before the flush so that no ids arrive after the batch is taken.
            CarAdverts.ItemsBecameVisible -= ItemsBecameVisible;
            if (_visibleCarAdvertIds.Count > 0)
            {
                // The report is not awaited, so disposal finishes without waiting for the
                // recommender.
                _recommenderManager
                    .SetShownAsync(_visibleCarAdvertIds.ToArray())
                    .FireAndForget(debugThrow: false);
            }

            base.Dispose(isDisposing);
        }

        private async Task LoadDataAsync()
        {
            if (!_loadRecommendations)
                return;
            
            var response = await _recommenderManager.GetListAsync();
            SetItems(response);
        }
        
        private void SetItems(IEnumerable<CarModelDto> carModels, bool? useImv = null)
        {
            // Each DTO is cloned through JSON, so the item view models do not share the source
            // objects. A null list clears the list shown.
            var items = carModels?.Select(item => new SearchResultItemViewModel(item.CloneByJson(), pageType: SearchResultItemViewModel.SearchResultItemPageType.Recommendation, useImv: useImv)
            {
                ShowActionsCommand = _showActionsCommand,
            }) ?? Array.Empty<SearchResultItemViewModel>();
            CarAdverts.Items.ReplaceWith(items);
        }
        
        private async Task<SearchResultCarActionsPageNavigationResult> ShowActionsAsync(SearchResultItemViewModel selectedCar)
        {
            // The command result is always null. The only effect is the click event and opening
            // the car.
            if (selectedCar is null)
            {
                logger.InformationEx("selectedCar is null");
                return null;
            }

            ClickstreamProvider.Instance.Send(new LorvitraAdClickV1(selectedCar.Id, "recomendation"));
            await ConstUtils.OpenCarAsync(NavigationManager, selectedCar, "recomendation");
            return null;
        }
        
        private void ItemsBecameVisible(object sender, CarAdvertsItemsEventArgs ev)
        {
            // Only SearchResultItemViewModel entries contribute ids. Items of any other type are
            // ignored.
            if (ev.Items.IsNotNullOrEmpty())
                _visibleCarAdvertIds.UnionWith(ev.Items.OfType<SearchResultItemViewModel>().Select(item => item.Id));
        }
    }
}
