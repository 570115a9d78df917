/*
 * Keeps a list of selectable recommended brand/model pairs in step with the filter page's brand
 * and model filters. SetRecommendations stores the pairs, and Update reconciles Recommendations
 * with them, then marks each item selected when its ModelId is among the model filter's
 * SelectedModels. A subscription keeps those marks current as the model selection changes. Tapping
 * an item runs SelectRecommendation, which adds or removes the brand and model in the page's
 * filter model, refills both filters and updates the page's filter dictionary while IsEnabled is
 * false.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Logger;
using Galralio.Core.Common.Reactive;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestResponses.FilterModels;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Common.Filters;
using Galralio.Core.ViewModels.Search.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Search.Items;

public class BrandAndModelRecommendations : BaseViewModel
{
    private readonly BaseFilterPageViewModel _filterPage;
    private readonly BrandFilterItemViewModel _brand;
    private readonly ModelFilterItemViewModel _model;

    /// <summary>
    /// Last array passed to SetRecommendations, never null because the constructor and
    /// SetRecommendations both substitute an empty array.
    /// </summary>
    private RecommendedBrandsDto[] _models;

    public BrandAndModelRecommendations(BaseFilterPageViewModel filterPage)
    {
        _models = Array.Empty<RecommendedBrandsDto>();
        IsEnabled = true;

        Recommendations = new ObservableCollection<SelectableItemVm<RecommendedBrandsDto>>();

        _filterPage = filterPage;
        _brand = filterPage.Brand;
        _model = filterPage.Models;

        // Re-applies selection marks whenever the model filter's SelectedModels changes; the
        // subscription is disposed with SubscriptionDisposables.
        _model
            .WhenAnyValue(a => a.SelectedModels)
            .Subscribe(UpdateSelection)
            .DisposeWith(SubscriptionDisposables);
    }

    [Reactive]
    public bool IsVisible { get; private set; }

    [Reactive]
    public bool IsEnabled { get; private set; }

    public ObservableCollection<SelectableItemVm<RecommendedBrandsDto>> Recommendations { get; }

    /// <summary>
    /// Reconciles in two passes, matching on both MarkId and ModelId: it first adds items for pairs
    /// not yet shown, then removes items whose pair left _models. Existing items survive with their
    /// selection, and duplicate pairs in _models yield one item.
    /// </summary>
    public void Update()
    {
        foreach (var model in _models)
        {
            if (Recommendations.Any(a =>
                    a.Item.MarkId == model.MarkId &&
                    a.Item.ModelId == model.ModelId))
            {
                continue;
            }

            var recommendation = new SelectableItemVm<RecommendedBrandsDto>(model,
                model.Label,
                SelectRecommendation);
            Recommendations.Add(recommendation);
        }

        // Iterates a snapshot because removing from the collection while enumerating it would
        // throw.
        var items = Recommendations.ToArray();
        foreach (var recommendation in items)
        {
            if (_models.Any(a => a.MarkId == recommendation.Item.MarkId &&
                                a.ModelId == recommendation.Item.ModelId))
            {
                continue;
            }

            Recommendations.Remove(recommendation);
        }

        UpdateSelection(_model.SelectedModels);
        // Hidden while the brand filter is in exclude mode or when there is nothing to show.
        IsVisible = !_brand.IsBrandsExclude &&
                    Recommendations.Any();
    }

    public void SetRecommendations(RecommendedBrandsDto[] models)
    {
        _models = models ?? Array.Empty<RecommendedBrandsDto>();
        Update();
    }

    /// <summary>
    /// When item.IsSelected is true, the brand and model are added to the filter; otherwise the
    /// model is removed, and the brand too once no selected model belongs to it.
    /// </summary>
    private async Task SelectRecommendation(
        SelectableItemVm<RecommendedBrandsDto> item)
    {
        try
        {
            // Blocks further taps during the awaits below; the finally block re-enables them even
            // if a call throws.
            IsEnabled = false;

            ClickstreamProvider.Instance.Send(
                new LorvitraFilterRecCarV0(item.IsSelected,
                    "filter_main",
                    item.Item.ModelId,
                    "mark"));

            // Works on copies of the current selections, with empty lists when a filter has none.
            var selectedBrands = _brand.SelectedItems?.ToList() ?? new();

            var selectedMarkId = item.Item.MarkId;
            var brand = selectedBrands.FirstOrDefault(a =>
                a.Id == selectedMarkId);

            var selectedModels = _model.SelectedModels?.ToList() ?? new();

            var selectedModelId = item.Item.ModelId;
            var selectedModel =
                selectedModels.FirstOrDefault(a =>
                    a.Id == selectedModelId);

            // Snapshot of the page's filter; its MarkIdList and ModelIdList are overwritten below
            // before it is pushed back.
            var filterModel = _filterPage.BuildAndReturnFilterModel();

            if (item.IsSelected)
            {
                var brandItem = _brand.Items.FirstOrDefault(a =>
                    a.Id == selectedMarkId);

                if (brandItem != null)
                {
                    selectedBrands.Add(brandItem);
                }

                // Only a newly added brand updates the filter dictionary here, and that await
                // finishes before _model.Models is searched for the model.
                if (brand == null)
                {
                    filterModel.MarkIdList =
                        selectedBrands.ToArray().VerifyToIdsArray();
                    logger.InformationEx("LORVITRA-9779 - 1");
                    await _filterPage.UpdateFilterDictionaryAsync(filterModel);
                }

                if (selectedModel == null)
                {
                    var model = _model.Models?.FirstOrDefault(a =>
                        a.Id == selectedModelId);
                    if (model != null)
                    {
                        selectedModels.Add(model);
                    }
                }
            }
            else
            {
                if (selectedModel != null)
                {
                    selectedModels.Remove(selectedModel);
                }

                // Example: deselecting model 5 of brand 3 keeps brand 3 if another selected model
                // has IntValue 3; only when none does is the brand dropped.
                if (!selectedModels.Any(a => a.IntValue == selectedMarkId) &&
                    brand != null)
                {
                    selectedBrands.Remove(brand);
                    filterModel.MarkIdList =
                        selectedBrands.ToArray().VerifyToIdsArray();
                }
            }

            // Set on both branches, while MarkIdList keeps its snapshot value when neither branch
            // replaced it.
            filterModel.ModelIdList = selectedModels.VerifyToIdsArray();

            // Brand filter is refilled before the model filter, then the dictionary is updated and
            // the filter model rebuilt.
            await _brand.FillFromAsync(filterModel);
            await _model.FillFromAsync(filterModel);

            logger.InformationEx("LORVITRA-9779 - 2");
            await _filterPage.UpdateFilterDictionaryAsync(filterModel);

            _filterPage.BuildAndReturnFilterModel();
        }
        finally
        {
            IsEnabled = true;
        }
    }

    /// <summary>
    /// A null selection clears every mark; matching uses ModelId only, not MarkId.
    /// </summary>
    private void UpdateSelection(SearchFilterModelDictionaryItemModelDto[] selectedModels)
    {
        selectedModels ??= Array.Empty<SearchFilterModelDictionaryItemModelDto>();

        foreach (var recommendation in Recommendations)
        {
            recommendation.IsSelected = selectedModels.Any(a =>
                a.Id == recommendation.Item.ModelId);
        }
    }
}
