/*
 * Lets the user pick a status for a favourite advert, edit its detail and return the edit through
 * the page result. The constructor builds one selection item per dictionary status and, by status
 * id, attaches at most one detail editor for a price, a deadline or a refusal reason. Prepare must
 * run after construction: it checks the item matching the favourite's current status and copies
 * the stored value into that item's editor. SetStatusAsync does the reverse, building a
 * FavoriteEditDto from the checked item and its editor before closing. OnSelectItem keeps at most
 * one item checked.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Dto.Favorite;
using Galralio.Core.Models.Dto.SelectionList;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.Platform;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.PostponedPublication.Items;
using Galralio.Core.ViewModels.SelectionList.Items;

namespace Galralio.Core.ViewModels.PostponedPublication
{
    public class AdvertStatusPageViewModel : BasePageViewModel<AdvertStatusPageNavigationParameter,
        AdvertStatusPageNavigationResult>
    {
        readonly IPlatformDateTimeHelper _dateTimeHelper;
        /// <summary>
        /// Used as a case label in CreateSelectionListItemViewModel.
        /// </summary>
        const int RedemptionPriceId = 2405;
        /// <summary>
        /// Kept even when it holds no favourite, so SetStatusAsync can still read the advert id
        /// through it.
        /// </summary>
        AdvertStatusPageNavigationParameter _parameter;


        public AdvertStatusPageViewModel(IDictionaryManager dictionaryManager, IPlatformDateTimeHelper dateTimeHelper)
        {
            _dateTimeHelper = dateTimeHelper;
            // A null Data list gives an empty array, so Prepare and SetStatusAsync then find no
            // items.
            Items = dictionaryManager.FavoriteStatuses.Data?
                .Select(CreateSelectionListItemViewModel).VerifyToArray() ?? Array.Empty<AdvertStatusSelectionListItemViewModel>();
            SetStatusCommand = this.CreateCommandFromTask(SetStatusAsync);
        }

        public AdvertStatusSelectionListItemViewModel[] Items { get; }
        public ICommand SetStatusCommand { get; }


        public override void Prepare(AdvertStatusPageNavigationParameter parameter)
        {
            _parameter = parameter;

            // A null parameter or null Favorite leaves every item unchecked and every editor
            // empty.
            if (parameter?.Favorite is not { } currentStatusDto)
            {
                return;
            }

            // A missing status becomes 0, which matches an item only if some status has Id 0.
            var statusCode = currentStatusDto.Status.GetValueOrDefault();

            var currentStatus = Items.FirstOrDefault(o => o.Model.Id == statusCode);
            if (currentStatus == null)
            {
                return;
            }

            currentStatus.IsChecked = true;
            // Each item holds at most one detail, built in CreateSelectionListItemViewModel.
            var details = currentStatus.Details?.FirstOrDefault();
            FillViewModelFromCurrentStatus(currentStatusDto, details);
        }


        /// <summary>
        /// Picks the branch by the editor's runtime type and the value by the StatusType stored in
        /// the DTO. A combination not listed, such as a price editor with a Date status type,
        /// throws NotSupportedException. A null details reference matches no branch and does
        /// nothing.
        /// </summary>
        static void FillViewModelFromCurrentStatus(AdvertFavoriteModelDto currentStatus, IAdvertStatusDetail details)
        {
            var statusType = currentStatus.StatusType;

            if (details is AdvertStatusWithPriceViewModel statusWithPriceViewModel)
            {
                var price = statusType switch
                {
                    FavoriteAdvertStatusType.DesiredPrice => currentStatus.NotifychangePriceGreater,
                    FavoriteAdvertStatusType.RedemptionPrice => currentStatus.RedemptionPrice,
                    _ => throw new NotSupportedException()
                };

                // The stored number is turned into the editor's text field by ToPrice.
                statusWithPriceViewModel.PriceWanted = price.ToPrice();
                return;
            }

            if (details is AdvertStatusWithDeadlineViewModel statusWithDeadline)
            {
                DateTime? date = statusType switch
                {
                    FavoriteAdvertStatusType.CallbackViaOrSelectDatetime
                        or FavoriteAdvertStatusType.Date => currentStatus.NotifyDate,
                    _ => throw new NotSupportedException()
                };

                statusWithDeadline.Deadline = date;
                return;
            }

            // The pattern also requires non-null Options; without them nothing is filled.
            if (details is AdvertStatusRefuseViewModel { Options: { } chooseOptionsViewModel })
            {
                var refuseReason = statusType switch
                {
                    FavoriteAdvertStatusType.CauseRejection => currentStatus.ReasonRejection,
                    _ => throw new NotSupportedException()
                };

                // A stored reason that is absent from the option list throws instead of leaving
                // the choice empty.
                var selectedItem = chooseOptionsViewModel.Items.FirstOrDefault(o => o.Item == refuseReason);
                if (selectedItem == null)
                {
                    throw new NotSupportedException();
                }

                chooseOptionsViewModel.SelectedItem = selectedItem;
            }
        }


        /// <summary>
        /// Inverse of FillViewModelFromCurrentStatus: writes the editor's value into resultStatus,
        /// with statusType taken from the editor itself. A null details matches no branch, so only
        /// the fields already set by the caller remain.
        /// </summary>
        static void FillFavoriteStatusFromViewModel(IAdvertStatusDetail details, FavoriteAdvertStatusType statusType,
            FavoriteEditDto resultStatus)
        {
            if (details is AdvertStatusWithPriceViewModel statusWithPriceViewModel)
            {
                var priceHolder = statusWithPriceViewModel.PriceWanted;
                int? price = null;

                // Empty text leaves price null. Otherwise ReplaceWhitespace runs before int.Parse,
                // which throws FormatException or OverflowException on text it cannot read as an
                // int.
                if (!string.IsNullOrEmpty(priceHolder))
                {
                    priceHolder = priceHolder.ReplaceWhitespace();
                    price = int.Parse(priceHolder);
                }

                switch (statusType)
                {
                    case FavoriteAdvertStatusType.DesiredPrice:
                        // NotifyAtChangePrice is set true even when price is null.
                        resultStatus.NotifyAtChangePrice = true;
                        resultStatus.NotifychangePriceGreater = price;
                        break;
                    case FavoriteAdvertStatusType.RedemptionPrice:
                        resultStatus.RedemptionPrice = price;
                        break;
                    default:
                        throw new NotSupportedException();
                }

                return;
            }

            if (details is AdvertStatusWithDeadlineViewModel statusWithDeadline)
            {
                var date = statusWithDeadline.Deadline;
                switch (statusType)
                {
                    case FavoriteAdvertStatusType.CallbackViaOrSelectDatetime
                        or FavoriteAdvertStatusType.Date:
                        resultStatus.NotifyAtDate = true;
                        // NotifyAtDate is set true even when Deadline is null.
                        resultStatus.NotifyDate = date;
                        break;
                    default:
                        throw new NotSupportedException();
                }

                return;
            }

            if (details is AdvertStatusRefuseViewModel { Options: { } chooseOptionsViewModel })
            {
                // If no option is selected, ReasonRejection becomes null.
                var model = chooseOptionsViewModel.Items.FirstOrDefault(o => o.IsSelected);
                string refuseReason;

                switch (statusType)
                {
                    case FavoriteAdvertStatusType.CauseRejection:
                        refuseReason = model?.Item;
                        break;
                    default:
                        throw new NotSupportedException();
                }

                resultStatus.ReasonRejection = refuseReason;
            }
        }


        AdvertStatusSelectionListItemViewModel CreateSelectionListItemViewModel(ConstantModelDto constantModelDto)
        {
            var id = constantModelDto.Id;
            var name = constantModelDto.Name;
            // The status Code is carried into the item as its Color.
            var constantModel = new SelectionListItemDto { Id = id, Name = name, Color = constantModelDto.Code, IsChecked = false };
            
            // Maps the status id to its editor. 2405 (RedemptionPriceId) gets a DesiredPrice
            // editor with reminder texts, 3 gets a RedemptionPrice editor, and 2 and 2401 get a
            // CallbackViaOrSelectDatetime deadline editor with the flag true. 2402 gets a Date
            // deadline editor with the flag false, 2404 gets a refusal editor, and any other id
            // gets none.
            var details = id switch
            {
                #region Bundle с устонавливаемой цене
                RedemptionPriceId => 
                    new AdvertStatusWithPriceViewModel(FavoriteAdvertStatusType.DesiredPrice)
                    {
                        PlaceHolder = "Желаемая цена, ₽",
                        Title = "Установить напоминание",
                        Tip = "Оставьте поле пустым, если хотите получать уведомление о любом снижении цены"
                    },   
                3 =>
                    new AdvertStatusWithPriceViewModel(FavoriteAdvertStatusType.RedemptionPrice)
                    {
                        PlaceHolder = "Итоговая цена выкупа, ₽"
                    },
                #endregion

                #region Bundle с указанием даты (дедлайна)
                2 or 2401 =>
                    new AdvertStatusWithDeadlineViewModel(_dateTimeHelper, FavoriteAdvertStatusType.CallbackViaOrSelectDatetime, true, "Или выбрать дату и время"),
                2402 =>
                    new AdvertStatusWithDeadlineViewModel(_dateTimeHelper, FavoriteAdvertStatusType.Date, false, "Напомнить о встрече"),
                #endregion

                #region Bundle с выбором из опций
                2404 => 
                    new AdvertStatusRefuseViewModel(FavoriteAdvertStatusType.CauseRejection),
                #endregion

                _ => (IAdvertStatusDetail)null
            };

            // Items without an editor get null Details, others a one-element array; OnSelectItem
            // is handed to each item as its selection callback.
            return new AdvertStatusSelectionListItemViewModel(constantModel, OnSelectItem)
            { Details = details == null ? null : new[] { details } };
            
        }

        async Task SetStatusAsync()
        {
            // With nothing checked, the page closes without setting Result.
            var selectedItem = Items.FirstOrDefault(o => o.IsChecked);
            if (selectedItem == null)
            {
                await CloseAsync();
                return;
            }

            var detail = selectedItem.Details?.FirstOrDefault();
            var status = selectedItem.Model.Id;
            // An item without an editor yields StatusType None and a DTO carrying only status,
            // advert id and type.
            var statusType = detail?.StatusType ?? FavoriteAdvertStatusType.None;

            // With no parameter or favourite, AdvertId takes its default value.
            var result = new FavoriteEditDto { Status = status, AdvertId = _parameter?.Favorite?.AdvertId ?? default, StatusType=statusType };
            FillFavoriteStatusFromViewModel(detail, statusType, result);

            Result = new AdvertStatusPageNavigationResult
            {
                Favorite = result
            };

            await CloseAsync();
        }


        void OnSelectItem(SelectionListItemViewModel item)
        {
            // Unchecks every other item, compared by reference; the passed item's own state is
            // left as it is.
            foreach (var selectItem in Items)
            {
                if (!ReferenceEquals(item, selectItem))
                {
                    selectItem.IsChecked = false;
                }
            }
        }
    }
}
