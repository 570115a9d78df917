/*
 * Represents one saved search in a list. The constructor reads the filter once and sets every
 * display property. Selecting and editing both pass through CheckIsAvailableAsync, which shows a
 * dialog that depends on the tariff when the search is not available. On a free tariff with a
 * warning, editing first shows a two-button popup. Choosing to edit anyway resets the filter's
 * brands before the edit page opens. When the edit page reports a delete or an update, the edit
 * callback runs without being awaited.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Filters;
using Galralio.Core.Managers.Tariffs;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Common;
using TariffExtensions = Galralio.Core.Extensions.TariffExtensions;

namespace Galralio.Core.ViewModels.Search.Items
{
    public class MySearchItemViewModel : SelectableItemVm<FilterModelDto>
    {
        /// <summary>
        /// Runs after the edit page reports a deletion or an update. The constructor swaps a null
        /// callback for a no-op task, so Invoke never sees null.
        /// </summary>
        private readonly Func<Task> _onEditFunc;
        private readonly ISettingsService _settingsService;
        private readonly ITariffsManager _tariffManager;

        public MySearchItemViewModel(FilterModelDto item, Func<Task> onEditFunc)
            : base(item, item?.FilterName)
        {
            _onEditFunc = onEditFunc ?? (() => Task.CompletedTask);
            _settingsService = BaseCompositionRoot.Container.Resolve<ISettingsService>();
            _tariffManager = BaseCompositionRoot.Container.Resolve<ITariffsManager>();
            EditCommand = this.CreateCommandFromTask(EditAsync);
            // Every property below is get-only and set only here, so later changes to the filter
            // object are not shown until a new view model is built.
            Notifications = BuildNotificationString();
            // The property pattern is true only when the item is non-null and
            // IsDisabledForCurrentTariff is false.
            IsAvailable = item is { IsDisabledForCurrentTariff: false };
            IsCounterAvailable = item?.ActualCount.HasValue == true;
            // The text is built only when ActualCount has a value; otherwise CountOfCarAdverts
            // stays null, matching IsCounterAvailable being false.
            CountOfCarAdverts = item?.ActualCount is { } count ? CountOfCarAdvertsText(count) : null;
            IsDisabledByPromocode = item?.IsDisabledByPromocode == true;
            WarningNotify = item?.WarningNotify;
        }

        public ICommand EditCommand { get; }
        
        public string Notifications { get; }
        
        public bool IsAvailable { get; }
        
        public bool IsCounterAvailable { get; }
        
        public string CountOfCarAdverts { get; }
        
        public bool IsDisabledByPromocode { get; }
        
        public string WarningNotify { get; }
        
        /// <summary>
        /// The promocode check runs first and returns this without running the base selection. The
        /// dialog's confirm action goes straight into EditAsync, which repeats the availability
        /// check.
        /// </summary>
        protected override async Task<ISelectableItemVm> SelectAsync()
        {
            if (IsDisabledByPromocode)
            {
                await BaseCompositionRoot.Container.Resolve<IDialogsService>().NewConfirmAsync(
                    "15176460-c9a3-4d62-9cf6-609b276ac8f1",
                    "Недоступен по условиям подключенного тарифа",
                    "Измените параметры сохраненного поиска с учетом ограничений промокода",
                    "Редактировать поиск",
                    EditAsync,
                    image: "ic_lock",
                    imageHeight: 90,
                    textAlignment: HTextAlignment.Center,
                    titleAlignment: HTextAlignment.Center);

                return this;
            }

            // Base selection runs only when the search is available. Otherwise
            // CheckIsAvailableAsync has already shown its dialog.
            if (await CheckIsAvailableAsync())
            {
                return await base.SelectAsync();
            }

            return this;
        }

        private async Task EditAsync()
        {
            // The analytics event is sent before the availability check, so edit taps on blocked
            // searches are counted too.
            ClickstreamProvider.Instance.Send(new Dorvira.Clickstream.Generated.Events.LorvitraMySearchesEditV0());

            if (!await CheckIsAvailableAsync())
            {
                return;
            }

            // In this branch the method returns after showing the popup. The edit page then opens
            // only through the "edit anyway" button, which resets the filter brands first.
            if (_settingsService.IsFreeTariff() && !string.IsNullOrEmpty(Item.WarningNotify))
            {
                await NavigationManager.ShowTitleMessageTwoButtonsPopupPageAsync(
                    new MessageButtonBackdropPageNavigationParameter(
                        "multisearch_tariff_end",
                        "Настройки могут сброситься 😞",
                        "Если вы\u00A0отредактируете поиск, а\u00A0потом купите тариф. " +
                        "Это особенность бесплатной версии. \n\n" +
                        "Продлите тариф сейчас, чтобы сохранить текущие настройки.",
                        "Продлить платный тариф",
                        () => NavigationManager.ShowTariffsPageAsync(),
                        "Всё равно изменить поиск",
                        () => ResetFilterAsync()));
                
                return;
            }

            await ShowEditSearch();
        }

        private async Task ShowEditSearch()
        {
            var parameter = new EditSearchNavigationParameter(Item.Id);

            // The call awaits the result of the edit page. A null result ends the method without
            // notifying the owner.
            var result = await NavigationManager.NavigateAsync<MySearches.EditSearchPageViewModel, EditSearchNavigationParameter, Navigation.Results.EditSearchNavigationResult>(parameter);

            if (result == null)
            {
                return;
            }

            if (result.IsDeleted || result.IsUpdated)
            {
                // FireAndForget means this method does not wait for the owner's callback, such as
                // a list reload, to finish.
                _onEditFunc.Invoke().FireAndForget();
            }
        }

        /// <summary>
        /// The edit page opens only when the filters manager resolves and the brand reset returns a
        /// non-null result. Otherwise nothing more happens.
        /// </summary>
        private async Task ResetFilterAsync()
        {
            var filtersManager = BaseCompositionRoot.Container.Resolve<IFiltersManager>();

            if (filtersManager is null)
            {
                return;
            }

            var result = await filtersManager.ResetFilterBrandsAsync(Item);

            if (result is null)
            {
                return;
            }

            await ShowEditSearch();
        }

        /// <summary>
        /// Returns true at once for an available search. Otherwise it shows one dialog chosen by
        /// tariff: free, Pro group, or any other. It always returns false, even when the user goes
        /// on to the tariffs page.
        /// </summary>
        private async Task<bool> CheckIsAvailableAsync()
        {
            if (IsAvailable)
            {
                return true;
            }

            var dialogsService = BaseCompositionRoot.Container.Resolve<IDialogsService>();
            var tariff = _settingsService.UserInfo;

            if (_settingsService.IsFreeTariff())
            {
                var maxFilterCount = tariff.MaxFilterCount;

                var result = await dialogsService.NewConfirmAsync(
                    "block_search_free",
                    "Этот поиск недоступен",
                    $"На бесплатном тарифе {maxFilterCount.ToDeclension(DeclensionsEnum.Available)} только {maxFilterCount.ToDeclensionWithValue(DeclensionsEnum.SaveSearch)}. Подключите платный тариф, чтобы продолжить работу с этим поиском",
                    "Выбрать тариф");
                if (result)
                {
                    await NavigationManager.ShowTariffsPageAsync();
                }

                return false;
            }
            
            // A missing TariffId gives a null group, which falls through to the generic limit
            // dialog below.
            TariffTypeEnum? type = tariff.TariffId.HasValue ? (TariffTypeEnum?)tariff.TariffId.Value : null;
            TariffGroupTypeEnum? group = type?.GetTariffGroup();

            // Users in the Pro group get an upsell popup for the Comfort group instead of a plain
            // dialog.
            if (group.HasValue && group is TariffGroupTypeEnum.Pro)
            {
                await AutotekaUtils.OpenUpSalePopup(NavigationManager, _tariffManager, TariffGroupEnum.Comfort,
                                           "20\u00A0сохранённых поисков в\u00A0тарифе «Комфорт»",
                                           "Не\u00A0придётся настраивать фильтры вручную каждый\u00A0раз",
                                           layer: OverlayLayer.Page);

                return false;
            }

            await dialogsService.NewConfirmAsync(
                "block_search_start",
                "Вы уже сохранили максимальное число поисков",
                "Удалите поиски, которые уже неактуальны для вас",
                "Готово");
            return false;
        }

        private string BuildNotificationString()
        {
            // ToArray runs the iterator once, so Any and Join do not enumerate it twice.
            var array = GetPossibleNotifications().ToArray();

            if (!array.Any())
                return "Уведомления отключены";

            // For example, ForEmail and ForTelegram set and ForPush not set give "Уведомления:
            // почта | телеграм-бот".
            return $"Уведомления: " + string.Join(" | ", array);
        }

        private string CountOfCarAdvertsText(int count)
        {
            switch (count)
            {
                // Integer division rounds down. 1500 gives "Больше 1 тыс.", 999999 gives "Больше
                // 999 тыс.", 2500000 gives "Больше 2 млн". Counts below 1000 use the declined
                // form, for example "5" plus the plural word.
                case >= 1000 and <= 999999:
                    return $"Больше {count / 1000} тыс. объявлений";
                case > 999999:
                    return $"Больше {count / 1000000} млн объявлений";
                default:
                    return $"{count} {count.ToDeclension(DeclensionsEnum.Adverts)}";
            }
        }

        /// <summary>
        /// The channels always come out in the same order: email, push, then Telegram. A flag that
        /// is not set adds nothing.
        /// </summary>
        private System.Collections.Generic.IEnumerable<string> GetPossibleNotifications()
        {
            if (Item.ForEmail)
                yield return "почта";
            if (Item.ForPush)
                yield return "пуши";
            if (Item.ForTelegram)
                yield return "телеграм-бот";
        }
    }
}
