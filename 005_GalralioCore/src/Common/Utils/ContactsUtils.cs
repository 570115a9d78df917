/*
 * Extension methods on an advert id that let the user reach a seller by chat or by phone. Each
 * method asks the search manager for contact data, passes the returned error through
 * ConstUtils.CheckAndShowLimitationMessage and stops when it returns false, then hands the result
 * to the platform launcher or dialer in HProvider.Shared. ChatAsync opens the seller's chat
 * deeplink and falls back to a download prompt when the link cannot be opened. CallAsync fetches a
 * phone number and may retry once in forced mode after the user confirms a server message.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Logger;
using Galralio.Core.Enums;
using Galralio.Core.Models.Http;
using Galralio.Core.Navigation;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Settings;
using Galralio.Core.Models.Dto.Search;
using Serilog;

namespace Galralio.Core.Common.Utils
{
    public static class ContactsUtils
    {
        /// <summary>
        /// These properties resolve from the container on every access and cache nothing, so the
        /// container must be built before any method here runs.
        /// </summary>
        private static INavigationManager NavigationManager => IoC.Base.BaseCompositionRoot.Container.Resolve<INavigationManager>();
        private static Managers.Search.ISearchManager SearchManager => IoC.Base.BaseCompositionRoot.Container.Resolve<Managers.Search.ISearchManager>();
        private static IDialogsService DialogsService => IoC.Base.BaseCompositionRoot.Container.Resolve<IDialogsService>();
        private static ISettingsService SettingsService => IoC.Base.BaseCompositionRoot.Container.Resolve<ISettingsService>();

        public static async Task ChatAsync(this int carId, ILogger logger = null)
        {
            var (model, errorString, errorType) = await SearchManager.GetSellerChatDeeplink(carId);
            
            // A false result ends the method before any launcher or dialog call.
            if (!await ConstUtils.CheckAndShowLimitationMessage(SettingsService, DialogsService, NavigationManager, errorType, errorString))
                return;
            
            // The link must parse as an absolute URI; the parsed value is used only for its scheme
            // in the open probe below.
            if (string.IsNullOrWhiteSpace(model?.ChatDeeplink) || !Uri.TryCreate(model.ChatDeeplink, UriKind.Absolute, out var deepLink))
                return;

            logger ??= Serilog.Log.Logger;
            var canOpen = false;
            try
            {
                // On Android the link is opened without probing; elsewhere the scheme plus "://"
                // is probed first, and a false probe leaves canOpen false.
                if (HProvider.Shared.DevicePlatform == HDevicePlatform.Android || await HProvider.Shared.LauncherCanOpenAsync(deepLink.Scheme + "://"))
                {
                    await HProvider.Shared.LauncherOpenAsync(model.ChatDeeplink);
                    canOpen = true;
                }
            }
            catch (Exception e)
            {
                // A thrown launcher error is logged and leads to the same fallback prompt as a
                // failed probe.
                logger?.Error(e);
                canOpen = false;
            }

            if (canOpen)
                return;

            // The store page offered in the fallback depends on the platform.
            var dorviraApp = HProvider.Shared.DevicePlatform == HDevicePlatform.Android ? "https://play.google.com/store/apps/details?id=com.dorvira.android" : "https://apps.apple.com/ru/app/id417281773";

            // The confirm action opens the chosen store page; the first argument is passed through
            // unchanged.
            await DialogsService.NewConfirmAsync("d2c132aac-dc90-49a3-a3a4-483c93d1a9a4",
                "Не нашли у вас приложение Авито",
                "Чтобы написать в чат продавцу, нужно скачать приложение Авито",
                "Скачать приложение",
                () => HProvider.Shared.LauncherOpenAsync(dorviraApp),
                null,
                null,
                "img_notification_msg");
        }

        public static async Task CallAsync(
            this int carId,
            bool force = false,
            string fromPage = null, 
            CancellationToken cancellationToken = default)
        {
            // fromPage is mapped to the action source enum, and force is sent along with the
            // request.
            var (model, errorString, errorType) = await SearchManager.AdvertUserCall(carId, ConstUtils.GetAdvertUserActionSourceEnum(fromPage), force, cancellationToken);
            
            if (!await ConstUtils.CheckAndShowLimitationMessage(SettingsService, DialogsService, NavigationManager, errorType, errorString))
                return;
            
            // A null model counts as failure.
            if (model?.Success ?? false)
            {
                // A success without a phone number shows an alert and dials nothing.
                if (string.IsNullOrEmpty(model.Phone))
                {
                    await DialogsService.AlertAsync("Для получения номера продавца откройте объявление", "Нет номера", "Ок");
                    return;
                }

                Call(model.Phone);
            }
            else if (!force)
            {
                // Only in the non-forced pass: a server message is shown as a confirm, and on yes
                // the call repeats with force true, which cannot reach this branch again, so there
                // is at most one retry.
                if (model?.Message != null && await DialogsService.ConfirmAsync(model.Message, null, "Да", "Отмена"))
                {
                    await CallAsync(carId, true, fromPage, cancellationToken);
                }
            }
        }

        public static void Call(string phone)
        {
            // A blank number never reaches the dialer.
            if (string.IsNullOrWhiteSpace(phone))
                return;
            
            HProvider.Shared.PhoneDialerOpen(phone);
        }
    }
}
