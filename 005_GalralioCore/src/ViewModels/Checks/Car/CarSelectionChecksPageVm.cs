/*
 * Backs the car checks selection page. In demo mode it only shows the Autoteka entry. Otherwise it
 * refreshes the checks balance, follows periodic user info to toggle ShowAutoteka, and sets price
 * texts when purchases are enabled. Its two commands open the checks history or a description
 * popup, each hiding this page first. The popup's button then leads to a web page about checks.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Resources;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.ChecksInfo;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Checks.Car
{
    public class CarSelectionChecksPageVm : BaseSelectionChecksPageVm, IAutotekaBalanceInfo
    {
        public CarSelectionChecksPageVm(
            IChecksInfoService checksService,
            IAuthorizationService userService,
            ISettingsService settingsService)
        {
            ShowChecksHistoryCommand = this.CreateCommandFromTask(ShowChecksHistoryAsync, null, false);
            ShowPageDescriptionCommand = this.CreateCommandFromTask(ShowPageDescriptionAsync);

            // Demo mode skips every service call and subscription, so ChecksInfo stays unset, the
            // price strings stay null and IsPurchasesEnable stays false.
            if (IsDemo)
            {
                ShowAutoteka = true;
            }
            else
            {
                // An update is requested first, then ChecksInfo is kept in sync through the
                // IAutotekaBalanceInfo subscription.
                checksService.Update();
                (this as IAutotekaBalanceInfo).SubscribeChecksInfo(checksService);

                // берем информацию из периодического наблюдателя
                userService
                    .UserInfoPeriodicObservable
                    .ObserveOn(ReactiveUI.RxApp.MainThreadScheduler)
                    .Subscribe(FillCarChecks)
                    .DisposeWith(SubscriptionDisposables);

                // The flag and both price texts are get-only and computed once here. A later
                // change in the user's purchase setting is not picked up by this instance.
                IsPurchasesEnable = settingsService.UserInfo.IsPurchaseEnable();
                AutotekaCarChecksPriceInfo = IsPurchasesEnable ? "от 79 ₽/отчет" : string.Empty;
                CarChecksPriceInfo = IsPurchasesEnable ? ResourceStrings.CarChecksPriceInfo : string.Empty;
            }
        }

        public ReactiveUI.ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit> ShowChecksHistoryCommand { get; }

        public System.Windows.Input.ICommand ShowPageDescriptionCommand { get; }

        [Reactive]
        public bool ShowAutoteka { get; private set; }

        public string AutotekaCarChecksPriceInfo { get; }

        public string CarChecksPriceInfo { get; }

        public bool IsPurchasesEnable { get; }

        [Reactive]
        public ChecksBalanceInfoDto ChecksInfo { get; set; }

        /// <summary>
        /// Nothing is reloaded on navigation; the data arrives through the subscriptions made in
        /// the constructor.
        /// </summary>
        public override void UpdateData(System.Reactive.Unit parameter)
        {

        }

        private void FillCarChecks(UserInfoModelDto user)
        {
            // Null user info is ignored, so ShowAutoteka keeps its last value.
            if (user == null)
            {
                return;
            }

            ShowAutoteka = user.EnableAutoteka;
        }

        private async Task ShowChecksHistoryAsync()
        {
            // In demo mode the history page is never opened; the page is hidden and a demo access
            // event is sent instead.
            if (IsDemo)
            {
                await HideAsync();
                await SendDemoAccessEvent();

                return;
            }

            ClickstreamProvider.Instance.Send(new LorvitraServicesCarCheckItemV2("my_reports"));
            await HideAsync();
            await NavigationManager.ShowChecksHistoryPageAsync();
        }

        /// <summary>
        /// Not bound to a command; it is passed as the button action of the description popup built
        /// below.
        /// </summary>
        private async Task ShowChecksInfoAsync()
        {
            await NavigationManager.ShowWebViewsAsync(
                "О проверках",
                "Mobile/AboutChecks");
        }

        private async Task ShowPageDescriptionAsync()
        {
            // The click is reported before the page is hidden and the popup is shown.
            ClickstreamProvider.Instance.Send(new LorvitraServicesCarCheckItemV2("about_checks"));
            await HideAsync();
            var navigationParameter = new MessageButtonBackdropPageNavigationParameter(
                "4cdafd7f-8dd5-40a5-bb23-5dcda5f0592d",
                "Проверка автомобиля",
                "В этом разделе можно получить полный отчёт об\u00A0истории автомобиля, зная VIN или Госномер. Вся история ваших проверок будет храниться в\u00A0блоке «Мои отчёты»",
                "Частые вопросы о проверках",
                ShowChecksInfoAsync,
                textAlignment: HTextAlignment.Center);

            await NavigationManager.ShowPopupPageAsync(navigationParameter);
        }
    }
}
