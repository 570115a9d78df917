/*
 * Shows a car-condition filter in an overlay, edits the passed filter object directly, and puts
 * the original selection back unless the user applies. UpdateData records the selected item at
 * open time. It then subscribes to the filter so that each selection change invokes the
 * filter-changed callback, and each ad-count change rebuilds ApplyText. ApplyAsync sets the
 * applied flag before anything else, returns the result, sends a "condition" analytics event, runs
 * the show command, then hides. HideAsync and Dispose both call RestoreState, so the rollback runs
 * on either path but is skipped once applied.
 */
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Utils;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Common.Filters;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Unit = System.Reactive.Unit;

namespace Galralio.Core.ViewModels.Search.Filter.Popups
{
    public class CarStateBackdropPageViewModel : BaseOverlayVm<CarStateFilterViewModel, Unit>
    {
        /// <summary>
        /// Selection captured in UpdateData; RestoreState writes it back if the overlay closes
        /// without applying.
        /// </summary>
        private SelectableItemVm<Models.Dto.Client.ConstantModelDto> _initialSelectedItem;
        private bool _isApplied;

        [Reactive] public CarStateFilterViewModel State { get; private set; }

        [Reactive] public string ApplyText { get; set; }

        public ICommand ApplyCommand { get; }

        public CarStateBackdropPageViewModel()
        {
            ApplyText = string.Empty;
            ApplyCommand = this.CreateCommandFromTask(ApplyAsync);
        }

        public override void UpdateData(CarStateFilterViewModel parameter)
        {
            if (parameter == null)
                return;

            _initialSelectedItem = parameter.SelectedItem;
            State = parameter;
            // WhenAnyValue also emits the current value when subscribing, so the changed callback
            // runs once right after opening, not only on real changes.
            State
                .WhenAnyValue(a => a.SelectedItem)
                .Subscribe(_ =>
                {
                    State.FilterActionsViewModel?.ShowActionViewModel?.OnFilterChangedCallbackCommand?.InvokeCommand();
                })
                .DisposeWith(SubscriptionDisposables);

            // Without a show-action model no count subscription is made and ApplyText keeps the
            // empty string from the constructor.
            if (State?.FilterActionsViewModel?.ShowActionViewModel == null)
                return;

            State.FilterActionsViewModel.ShowActionViewModel
                .WhenAnyValue(a => a.CountOfAdsString)
                .Subscribe(_ => ApplyText = ConstUtils.GetApplyText(State.FilterActionsViewModel))
                .DisposeWith(SubscriptionDisposables);
        }

        public override async Task HideAsync()
        {
            RestoreState();
            await base.HideAsync();
        }

        protected override void Dispose(bool isDisposing)
        {
            RestoreState();
            base.Dispose(isDisposing);
        }

        private void RestoreState()
        {
            // Runs from both HideAsync and Dispose; repeating it is harmless because it only
            // reassigns the same saved item.
            if (!_isApplied && State != null)
            {
                State.SelectedItem = _initialSelectedItem;
            }
        }

        private async Task ApplyAsync()
        {
            // Must precede HideAsync below, which calls RestoreState; if the flag were set later
            // the applied choice would be rolled back.
            _isApplied = true;
            SetResult(Unit.Default);
            ClickstreamProvider.Instance.Send(new LorvitraFilterShowV0(
                    new[] { State?.SelectedItem?.Item?.Name },
                    "condition",
                    null
                ));
            State?.FilterActionsViewModel?.ShowActionViewModel?.ShowCommand?.InvokeCommand();
            await HideAsync();
        }
    }
}
