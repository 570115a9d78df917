/*
 * Runs an overlay that lists the promo codes available for a payment and lets the user pick one or
 * type one. It checks the code through the promo-code manager and returns the accepted
 * PromoCodeModel as the overlay result. UpdateData stores the payment request, which
 * InitializeAsync uses to load the list and ApplyAsync uses to check the code. The selection lives
 * in _selectedPromoCode and is kept in step both ways: tapping an item writes its code into
 * PromoCode, and typing a code that matches an item selects that item.
 */
using DynamicData;
using DynamicData.Binding;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.PromoCodes;
using Galralio.Core.Models.RestRequests.Payment;
using Galralio.Core.Models.RestResponses.PromoCodes;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Settings.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Dorvira.Clickstream.Generated.Events;

namespace Galralio.Core.ViewModels.Tariffs
{
    public class SelectPromoCodeViewModel : BaseOverlayVm<GetPaymentInfoRequest, PromoCodeModel>
    {
        private readonly IPromoCodesManager _promoCodesManager;
        private GetPaymentInfoRequest _paymentInfo;
        private PromoCodeItemViewModel _selectedPromoCode;

        public SelectPromoCodeViewModel(IPromoCodesManager promoCodesManager)
        {
            // The list counts as empty until InitializeAsync has loaded it.
            IsEmpty = true;
            _promoCodesManager = promoCodesManager;

            ApplyCommand = this.CreateCommandFromTask(
                ApplyAsync,
                useIsBusyWrapper: false);

            // On each PromoCode change, the error and description are cleared. If the matching
            // item differs from the current selection, the old item is deselected and the match's
            // SelectCommand is invoked. That command reaches SelectPromoCode, which writes the
            // same code back; on that pass the match equals _selectedPromoCode, so the loop stops.
            this.WhenAnyValue(vm => vm.PromoCode).Subscribe(promoCode =>
            {
                IsError = false;
                Description = null;

                var promoCodeVm = Items?.FirstOrDefault(a => a.Item.PromoCode == promoCode);
                if (promoCodeVm != _selectedPromoCode)
                {
                    if (_selectedPromoCode != null)
                        _selectedPromoCode.IsSelected = false;
                    _selectedPromoCode = null;

                    promoCodeVm?.SelectCommand.InvokeCommand();
                }

                // HasSelectedPromoCode reads a plain field, so its change is raised by hand.
                this.RaisePropertyChanged(nameof(HasSelectedPromoCode));
            }).DisposeWith(SubscriptionDisposables);
        }

        public ReactiveCommand<Unit, Unit> ApplyCommand { get; }

        #region Properties

        [Reactive]
        public PromoCodeItemViewModel[] Items { get; private set; }

        [Reactive]
        public string PromoCode { get; set; }

        [Reactive]
        public string Description { get; set; }

        public bool HasSelectedPromoCode => _selectedPromoCode != null;
        
        [Reactive]
        public bool IsError { get; set; }

        [Reactive]
        public bool IsEmpty { get; set; }

        public override void UpdateData(GetPaymentInfoRequest parameter)
        {
            _paymentInfo = parameter;
        }

        #endregion

        #region Private methods

        protected override async Task InitializeAsync()
        {
            await base.InitializeAsync();
            // A null result from the manager leaves Items null, and IsEmpty then becomes true.
            Items = (await _promoCodesManager.GetPromoCodesAsync(_paymentInfo))?.Select(
                item => new PromoCodeItemViewModel(item,
                        null))
                    .ToArray();

            IsEmpty = Items.IsNullOrEmpty();
            // Merges the output of every item's SelectCommand into one stream, casting each value
            // to PromoCodeItemViewModel before passing it to SelectPromoCode.
            Items?.AsObservableChangeSet()
                .MergeMany(a => a.SelectCommand)
                .Select(a => (PromoCodeItemViewModel)a)
                .Subscribe(SelectPromoCode)
                .DisposeWith(SubscriptionDisposables);
        }

        private void SelectPromoCode(PromoCodeItemViewModel item)
        {
            if (_selectedPromoCode != null)
                _selectedPromoCode.IsSelected = false;

            // Tapping the selected item again clears the selection, so with code A selected, a
            // second tap on A sets PromoCode to null.
            if (item == null || _selectedPromoCode?.Item.PromoCode == item.Item.PromoCode)
                _selectedPromoCode = null;
            else
                _selectedPromoCode = item;

            // PromoCode is set before Description because the PromoCode subscription clears
            // Description; the reverse order would blank the new description.
            PromoCode = _selectedPromoCode?.Item.PromoCode;
            Description = _selectedPromoCode?.ShortDescription;
        }

        private async Task ApplyAsync()
        {
            // Empty or whitespace input is rejected locally without calling the manager.
            if (string.IsNullOrWhiteSpace(PromoCode))
            {
                Description = "Введите промокод";
                IsError = true;
                return;
            }

            var result = await _promoCodesManager.CheckPromoCodeAsync(PromoCode, _paymentInfo);
            // A null model means the code was rejected, and Item1 is shown as the error text.
            if (result.Item2 == null)
            {
                Description = result.Item1;
                IsError = true;
                ClickstreamProvider.Instance.Send(new LorvitraPaymentPromocodeApplyV3(false, null, PromoCode));
                return;
            }
            ClickstreamProvider.Instance.Send(new LorvitraPaymentPromocodeApplyV3(flagStatus: true, result.Item2.Id, PromoCode));

            // An accepted code that differs from the selection gets a new item view model that is
            // not part of Items.
            if (result.Item2.PromoCode != _selectedPromoCode?.Item.PromoCode)
            {
                if (_selectedPromoCode != null)
                    _selectedPromoCode.IsSelected = false;
                _selectedPromoCode = new PromoCodeItemViewModel(result.Item2);
            }

            Description = _selectedPromoCode.ShortDescription;
            // The accepted code's description stays visible for one second before the result is
            // set and the overlay hides.
            await Task.Delay(1000);

            SetResult(_selectedPromoCode.Item);
            await HideAsync();
        }

        #endregion
    }
}
