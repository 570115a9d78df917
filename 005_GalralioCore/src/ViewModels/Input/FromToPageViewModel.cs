/*
 * Backs an overlay where the user picks a lower and an upper bound from two lists of nullable
 * numbers. UpdateData builds both lists, pre-selects the items that match the incoming values and
 * records them as the initial bounds. Each item's tap callback sets SelectedItemFrom or
 * SelectedItemTo, and the constructor's subscriptions move the IsSelected highlight to match. On
 * each tap, FillValues briefly writes the choice into the min/max filter item, runs its change
 * callback for a preview and then writes the initial bounds back. ApplyAsync stores both values as
 * the result, may send an analytics event and run the filter's show command, then hides the
 * overlay.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Utils;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Common.Filters;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Dorvira.Clickstream.Generated.Events;

namespace Galralio.Core.ViewModels.Input
{
    /// <summary>
    ///     Вью модель для выбора диапазона чего либо из списка (From, To).
    /// </summary>
    public class FromToPageViewModel :
        BaseOverlayVm<FromToPageViewModelNavigationParameter,
            FromToPageViewModelNavigationResult>
    {
        /// <summary>
        /// Taken from the navigation parameter. It is written to only inside FillValues, for
        /// previews, and it supplies the actions panel that decides the apply text and whether
        /// Apply also runs the show command.
        /// </summary>
        private MinMaxFilterItemViewModel? _minMaxFilterItemViewModel;
        private FromToPageViewModelNavigationParameter? _parameter;

        /// <summary>
        /// Bounds selected when the page opened. FillValues restores them after every preview, so
        /// the filter item is unchanged until Apply.
        /// </summary>
        private double? _initialMin;
        private double? _initialMax;

        [Reactive]
        public SelectableItemVm<double?>? SelectedItemFrom { get; set; }

        [Reactive]
        public SelectableItemVm<double?>? SelectedItemTo { get; set; }

        /// <summary>
        ///     Панель действий с фильтром.
        /// </summary>
        [Reactive]
        public FilterActionsViewModel? FilterActionsViewModel { get; private set; } = null;

        [Reactive]
        public string ApplyText { get; private set; } = null!;

        public FromToPageViewModel()
        {
            // Обработка выбора единственного значчения DIV Нижняя граница.
            this.WhenAnyValue(vm => vm.SelectedItemFrom)
                .Buffer(2, 1)
                .Select(b => (b[0], b[1]))
                .Subscribe(v =>
                    {
                        // Buffer(2, 1) yields (previous, current) pairs of SelectedItemFrom,
                        // starting from its initial null. Clearing the old item and flagging the
                        // new one keeps exactly one highlighted item in the lower list.
                        if (v.Item1 != null)
                        {
                            v.Item1.IsSelected = false;
                        }

                        if (v.Item2 != null)
                        {
                            v.Item2.IsSelected = true;
                        }
                    })
                .DisposeWith(SubscriptionDisposables);

            // Обработка выбора единственного значчения DIV Верхняя граница.
            this.WhenAnyValue(vm => vm.SelectedItemTo)
                .Buffer(2, 1)
                .Select(b => (b[0], b[1]))
                .Subscribe(v =>
                    {
                        // Same (previous, current) pairing as above, applied to the upper-bound
                        // list.
                        if (v.Item1 != null)
                        {
                            v.Item1.IsSelected = false;
                        }

                        if (v.Item2 != null)
                        {
                            v.Item2.IsSelected = true;
                        }
                    })
                .DisposeWith(SubscriptionDisposables);

            // Apply does not depend on any selection: a null bound is returned as null.
            ApplyCommand = this.CreateCommandFromTask(ApplyAsync);
        }

        /// <summary>
        /// Команда "Применить" переданные значения.
        /// </summary>
        public IReactiveCommand ApplyCommand { get; }

        /// <summary>
        ///     Заголовок окна.
        /// </summary>
        public string Title => _parameter!.Title!;

        /// <summary>
        ///     Список элементов DIV Нижняя граница.
        /// </summary>
        public SelectableItemVm<double?>[] ItemsFrom { get; protected set; } = null!;

        /// <summary>
        ///     Список элементов DIV Верхняя граница.
        /// </summary>
        public SelectableItemVm<double?>[]? ItemsTo { get; protected set; } = null!;

        /// <summary>
        ///     Блок для выбора DIV Верхняя граница видим
        /// </summary>
        public bool HasItemsTo { get; private set; }

        public override void UpdateData(FromToPageViewModelNavigationParameter parameter)
        {
            // A null parameter returns early and leaves the state of any earlier call in place.
            if (parameter == null)
            {
                return;
            }

            _parameter = parameter;
            // Cleared so that only an Apply made after this call supplies a result.
            Result = null;
            _minMaxFilterItemViewModel = parameter.MinMaxFilterItemViewModel;

            FilterActionsViewModel = _minMaxFilterItemViewModel?.FilterActionsViewModel;
            // With no actions panel the text stays fixed. Otherwise the subscription below
            // rebuilds it each time the panel's ad count string changes.
            ApplyText = FilterActionsViewModel == null ? "Применить" : "Показать";

            FilterActionsViewModel?
                .ShowActionViewModel?
                .WhenAnyValue(a => a.CountOfAdsString)
                .Subscribe(_ =>
                    {
                        ApplyText = ConstUtils.GetApplyText(FilterActionsViewModel);
                    })
                .DisposeWith(SubscriptionDisposables);

            // Заполняет DIV Нижний предел. Крайний выбранный должне быть выделен
            ItemsFrom = _parameter.FromValue
                .OrderBy(a => a)
                .Select(item => CreateFromSelectableItem(item, SelectItemFromAsync))
                .ToArray();

            // Заполняет DIV Верхний предел. Крайний выбранный должне быть выделен
            ItemsTo = _parameter.ToValue?
                .OrderByDescending(a => a ?? double.MaxValue)
                .Select(item => CreateFromSelectableItem(item, SelectItemToAsync))
                .ToArray();

            // Не показывать DIV кочек, если нет чего отображать
            HasItemsTo = ItemsTo.NotNullAndAny();

            // Matching uses lifted == on double?, so a null selected value picks the null item
            // shown as "-". Nulls sort first in the ascending lower list, and in the upper list
            // they count as double.MaxValue, so "-" also heads the descending list.
            SelectedItemFrom = ItemsFrom.FirstOrDefault(item => item.Item == parameter.FromSelectedValue);
            SelectedItemTo = ItemsTo?.FirstOrDefault(item => item.Item == parameter.ToSelectedValue);

            // Taken after matching, so a requested value that is absent from the lists is stored
            // as null.
            _initialMin = SelectedItemFrom?.Item;
            _initialMax = SelectedItemTo?.Item;
        }

        /// <summary>
        /// Создает элемент списка для выбора
        /// </summary>
        /// <param name="val">Элемент</param>
        /// <param name="func">Метод а список элемента</param>
        /// <returns>Новый объект для списка</returns>
        internal static SelectableItemVm<double?> CreateFromSelectableItem(
            double? val, Func<SelectableItemVm<double?>, Task> func) => new(val, val?.ToString() ?? "-", func);

        /// <summary>
        ///     Применение изменений элемента DIV Нижняя граница
        /// </summary>
        /// <param name="itemViewModel">Выбранный элемент</param>
        private Task SelectItemFromAsync(SelectableItemVm<double?> itemViewModel)
        {
            // The selected item comes from the SelectableItemVm callback wired in
            // CreateFromSelectableItem. Setting the property moves the highlight through the
            // Buffer subscription.
            SelectedItemFrom = itemViewModel;

            FillValues();
            return Task.CompletedTask;
        }

        /// <summary>
        ///     Применение изменений элемента DIV Верхняя граница
        /// </summary>
        /// <param name="itemViewModel">Выбранный элемент</param>
        private Task SelectItemToAsync(SelectableItemVm<double?> itemViewModel)
        {
            SelectedItemTo = itemViewModel;

            FillValues();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Применяет изменения и закрывает модальный диалог.
        /// </summary>
        private Task ApplyAsync()
        {
            // The result is set before the filter and analytics code runs, because both read
            // Result and SelectedItem values.
            SetResult(new FromToPageViewModelNavigationResult
                {
                    SelectedValueFrom = SelectedItemFrom?.Item,
                    SelectedValueTo = SelectedItemTo?.Item
                });

            var filterActionsViewModel = _minMaxFilterItemViewModel?.FilterActionsViewModel;
            if (filterActionsViewModel != null)
            {
                // The event is sent only when the title equals this exact string, with the pair of
                // result values and the "release_year" key.
                if (Title == "Год выпуска")
                {
                    ClickstreamProvider.Instance.Send(new LorvitraFilterShowV0(new[] {Result?.SelectedValueFrom, Result?.SelectedValueTo},
                        "release_year"));
                }
                filterActionsViewModel
                    .ShowActionViewModel?
                    .ShowCommand?
                    .InvokeCommand();
            }

            // The overlay closes on every Apply, with or without an actions panel.
            return HideAsync();
        }

        private void FillValues()
        {
            // A preview needs both the filter item and a change callback to invoke. Without
            // either, a tap only moves the selection.
            if (_minMaxFilterItemViewModel == null ||
                FilterActionsViewModel?.ShowActionViewModel?.OnFilterChangedCallbackCommand == null)
            {
                return;
            }

            var selectedFrom = SelectedItemFrom?.Item;
            var selectedTo = SelectedItemTo?.Item;

            // When nulls are not allowed, one chosen bound fills in the other from the non-null
            // FromValue entries. For example, with FromValue {1, 2, 3, null}, To = 2 and From
            // unset, From becomes 1. With From = 2 and To unset, To becomes 3.
            if (!_parameter!.CanBeNullable)
            {
                var values =
                    _parameter!
                        .FromValue
                        .Where(item => item != null)
                        .ToArray();

                if (selectedFrom == null && selectedTo != null)
                {
                    selectedFrom = values.Min();
                }

                if (selectedFrom != null && selectedTo == null)
                {
                    selectedTo = values.Max();
                }
            }

            // The chosen pair is applied only for the callback, which presumably recalculates
            // something like the ad count shown on the apply button.
            _minMaxFilterItemViewModel.SetValues(selectedFrom, selectedTo);

            FilterActionsViewModel?
                .ShowActionViewModel?
                .OnFilterChangedCallbackCommand?
                .InvokeCommand();


            // Writing back the opening bounds keeps the filter item unchanged until the user
            // applies.
            _minMaxFilterItemViewModel.SetValues(_initialMin, _initialMax);
        }
    }
}
