/*
 * Lists the user's saved bank cards as selectable items and lets them be deleted in batches after
 * a confirmation popup. Prepare starts an unawaited load from the payment manager. The list then
 * switches between a view mode, where items are disabled and only last-used cards are selected,
 * and a change mode, where items are enabled and start unselected for the user to pick. Each item
 * reports selection changes back to the page, which keeps IsAnyItemSelected current. A successful
 * deletion reloads the list through the same load path.
 */
using Galralio.Core.Common.Utils;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Payment;
using Galralio.Core.Models.RestResponses.Payment;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using ReactiveUI.Fody.Helpers;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ReactiveUI;

namespace Galralio.Core.ViewModels.Settings
{
    public class MyCardsPageViewModel : BasePageViewModel
    {
        private readonly IPaymentManager _paymentManager;

        public MyCardsPageViewModel(IPaymentManager paymentManager)
        {
            _paymentManager = paymentManager;
            ChangeModeCommand = this.CreateCommandFromAction(ChangeMode);
            DeleteSelectedCardsCommand =
                this.CreateCommandFromTask(DeleteSelectedCardsAsync);
        }

        public MvxObservableCollection<SelectableItemVm<SavedPaymentCardData>> Cards { get; } = new();

        public ICommand ChangeModeCommand { get; }
        public ICommand DeleteSelectedCardsCommand { get; }

        [Reactive] public bool IsChangeMode { get; private set; }
        [Reactive] public bool IsAnyItemSelected { get; private set; }
        [Reactive] public bool IsCardsEmpty { get; private set; }

        public override void Prepare()
        { 
            base.Prepare();
            FillCardsAsync().FireAndForget();
        }

        private async Task FillCardsAsync()
        {
            // The Select below is lazy, so the item wrappers are built only when ReplaceWith
            // enumerates them. savedCards is enumerated once by Any and again through that Select.
            var savedCards = await _paymentManager.GetBankCards();
            var cards = savedCards.Select(o => CreateSelectableItem(o));
            IsCardsEmpty = !savedCards.Any();
            // An empty result forces view mode, so the page does not stay in change mode with
            // nothing to select.
            if (IsCardsEmpty)
            {
                ChangeMode(false);
            }
            
            Cards.ReplaceWith(cards);
            // Reapplies the current mode to the fresh wrappers. For example, after deleting two of
            // three cards in change mode, the remaining card comes back enabled and unselected.
            SelectCards(IsChangeMode);
        }

        private SelectableItemVm<SavedPaymentCardData> CreateSelectableItem(SavedPaymentCardData card)
        {
            return new SelectableItemVm<SavedPaymentCardData>(card, func: OnSelectedCardChanged);
        }

        /// <summary>
        /// Called by an item, with itself as the argument. Outside change mode, if no card remains
        /// selected, the item that just changed is reselected, so deselecting the last selected
        /// card in view mode is undone.
        /// </summary>
        private Task OnSelectedCardChanged(SelectableItemVm<SavedPaymentCardData> selectableItem)
        {
            IsAnyItemSelected = Cards.Any(o => o.IsSelected);

            if (!IsAnyItemSelected && !IsChangeMode)
            {
                selectableItem.IsSelected = true;
            }
    
            return Task.CompletedTask;
        }

        private void ChangeMode()
        {
            bool isChangeMode = !IsChangeMode;
            ChangeMode(isChangeMode);
        }
        
        /// <summary>
        /// Selection is rewritten before the flags are updated. IsAnyItemSelected is recomputed
        /// because SelectCards just changed it: entering change mode always leaves it false, and
        /// leaving change mode makes it true only if some card is last used.
        /// </summary>
        private void ChangeMode(bool isChangeMode)
        {
            SelectCards(isChangeMode);
            IsAnyItemSelected = Cards.Any(o => o.IsSelected);
            IsChangeMode = isChangeMode;
        }

        private void SelectCards(bool isChangeMode)
        {
            if (isChangeMode)
            {
                foreach (var selectableItem in Cards)
                {
                    selectableItem.IsEnable = true;
                    selectableItem.IsSelected = false; 
                }
            }
            else
            {
                // In view mode the selection mirrors IsLastUsed, so any picks made in change mode
                // are dropped.
                foreach (var selectableItem in Cards)
                {
                    selectableItem.IsEnable = false;
                    selectableItem.IsSelected = selectableItem.Item.IsLastUsed;
                }
            }
        }

        private async Task DeleteSelectedCardsAsync()
        {
            // Materialized into an array so the popup's action deletes the cards selected at this
            // moment, even if the selection changes while the popup is open.
            var selectedCardsIds = Cards.Where(o => o.IsSelected)
                .Select(o => o.Item.Id)
                .ToArray();

            if (!selectedCardsIds.Any())
            {
                return;
            }

            // More than one id picks the first question text; exactly one picks the second.
            var message = selectedCardsIds.Length > 1
                ? "Уверены, что хотите удалить карты?"
                : "Уверены, что хотите удалить карту?";
            var popupPageParam = new MessageButtonBackdropPageNavigationParameter(
                "e05cb7c1-930a-4bb2-9874-d34dfaf3c50f",
                message,
                message: "Отменить это действие будет невозможно",
                primaryText: "Удалить",
                primaryAction: () => RemoveBankCardsAsync(selectedCardsIds),
                secondaryText: "Отмена",
                secondaryAction: () =>
                {
                    // Cancelling leaves change mode and restores the last-used selection.
                    ChangeMode(false);
                    return Task.CompletedTask;
                });

            await NavigationManager.ShowPopupPageAsync(popupPageParam);
        }

        private async Task RemoveBankCardsAsync(int[] ids)
        {
            // On a false result, the list, mode and selection stay as they are; only success
            // reloads from the payment manager.
            bool isDeleted = await _paymentManager.RemoveBankCardsAsync(ids);
            if (isDeleted)
            {
                await FillCardsAsync();
            }
        }
    }
}
