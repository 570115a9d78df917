/*
 * Shows a price range filter in an overlay, editing the passed filter's min and max values
 * directly. UpdateData saves both values at open time and watches them, invoking the
 * filter-changed callback after changes settle. ApplyAsync flags the edit as applied, returns the
 * result, sends a "price" analytics event with both bounds, runs the show command and hides.
 * Dispose restores the saved bounds unless applied, and Clear sets both bounds to null.
 */
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base;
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
    public class PriceBackdropPageViewModel : BaseOverlayVm<PriceFilterItemViewModel, Unit>
    {
        /// <summary>
        /// Bounds at open time, written back in Dispose when the overlay was not applied; null
        /// means that bound is unset.
        /// </summary>
        private int? _initialMinValue;
        private int? _initialMaxValue;
        private bool _isApplied;
        
        [Reactive] public PriceFilterItemViewModel Price { get; private set; }

        public ICommand ApplyCommand { get; }

        public ICommand ClearCommand { get; }

        public PriceBackdropPageViewModel()
        {
            ApplyCommand = this.CreateCommandFromTask(ApplyAsync);
            ClearCommand = this.CreateCommandFromAction(Clear);
        }

        public override void UpdateData(PriceFilterItemViewModel parameter)
        {
            if (parameter == null)
                return;

            Price = parameter;
            _initialMinValue = Price.SelectedMinValue;
            _initialMaxValue = Price.SelectedMaxValue;
            Price
                .WhenAnyValue(a => a.SelectedMinValue, a => a.SelectedMaxValue)
                .Skip(1)
                .ThrottleMs()
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(a =>
                {
                    Price.FilterActionsViewModel?.ShowActionViewModel?.OnFilterChangedCallbackCommand?.InvokeCommand();
                })
                .DisposeWith(SubscriptionDisposables);
        }

        protected override void Dispose(bool isDisposing)
        {
            // Rollback lives only in Dispose here, so closing by HideAsync keeps the edited values
            // until this view model is disposed.
            if (!_isApplied && Price != null)
            {
                Price.SelectedMinValue = _initialMinValue;
                Price.SelectedMaxValue = _initialMaxValue;
            }
            base.Dispose(isDisposing);
        }

        private async Task ApplyAsync()
        {
            // Set first so the Dispose that follows hiding does not undo the applied range.
            _isApplied = true;
            SetResult(Unit.Default);
            ClickstreamProvider.Instance.Send(new LorvitraFilterShowV0(
                    new[] { Price?.SelectedMinValue, Price?.SelectedMaxValue },
                    "price",
                    null
                ));
            Price?.FilterActionsViewModel?.ShowActionViewModel?.ShowCommand?.InvokeCommand();
            await HideAsync();
        }

        private void Clear()
        {
            if (Price == null)
                return;

            // These assignments go through the throttled subscription, so clearing also refreshes
            // the filter-changed callback.
            Price.SelectedMinValue = null;
            Price.SelectedMaxValue = null;
        }
    }
}
