/*
 * Shows the Autoteka start page with up to ten recent checks, or a sample view when the page is
 * opened in sample mode or has no checks. ReloadAsync fetches the start-page data from the check
 * manager, turns each history DTO into an item view model, and sets IsEmpty. A subscription on
 * IsSample and IsEmpty then switches between the sample and history views. The commands open
 * request history, report samples, the full checks history and support chat, and most of them send
 * a clickstream event first.
 */
using Galralio.Core.Managers.Check;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Check;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Resources;
using Galralio.Core.Services.ChecksInfo;
using Galralio.Core.Services.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Garage;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Checks.Car
{
    public class AutotekaWelcomePageViewModel :
        ChecksHistoryPageVm<AutotekaWelcomePageNavigationParameter>,
        IAutotekaBalanceInfo
    {
        /// <summary>
        /// The most checks shown on this page; it also sets when the "show all" link appears.
        /// </summary>
        private const int AutotekaHistoryLimit = 10;

        /// <summary>
        /// Both report types are used for the full-history page and for the garage entry point.
        /// </summary>
        private readonly ChecksType[] _checksTypes = new[] { ChecksType.Autoteka, ChecksType.AutotekaLite };

        public AutotekaWelcomePageViewModel(
            ICheckManager checkManager,
            ISettingsService settingsService,
            IChecksInfoService checksInfoService,
            IGarageManager garageManager) : base(checkManager, settingsService, checksInfoService, garageManager)
        {
            IsEmpty = false;
            
            ShowAutotekaRequestHistoryCommand = this.CreateCommandFromTask(ShowAutotekaRequestHistoryAsync);
            ShowChecksHistoryCommand = this.CreateCommandFromTask(ShowChecksHistoryAsync);
            ShowLiteReportSampleCommand = this.CreateCommandFromTask(ShowLiteReportSampleAsync);
            ShowFullReportSampleCommand = this.CreateCommandFromTask(ShowFullReportSampleAsync);
            ShowChatCommand = this.CreateCommandFromTask(() => NavigationManager.ShowSupportChatPageAsync(NavigationType.Push));
            
            AutotekaLiteChecksInfo = AutotekaResourceStrings.AutotekaLiteChecksInfo.SplitCheckInfo();
            AutotekaFullChecksInfo = AutotekaResourceStrings.AutotekaFullChecksInfo.SplitCheckInfo();

            this
                .WhenAnyValue(a => a.IsSample, a => a.IsEmpty)
                .Subscribe(a =>
                {
                    // Exactly one view is shown. The sample view appears if either flag is set;
                    // for example, IsSample false with IsEmpty true shows the sample.
                    ShownSample = a.Item1 || a.Item2;
                    ShownHistory = !a.Item1 && !a.Item2;
                })
                .DisposeWith(SubscriptionDisposables);
        }

        [Reactive]
        public bool ShowAllChecksVisible { get; private set; }

        [Reactive]
        public AutotekaStartPageDto StartPageModel { get; private set; }

        [Reactive]
        public IEnumerable<AutotekaCheckHistoryItemVm> History { get; private set; }

        [Reactive]
        public bool IsSample { get; private set; }

        public bool ShowAboutTariffInfo { get; private set; }

        [Reactive]
        public bool ShownSample { get; private set; }

        [Reactive]
        public bool ShownHistory { get; private set; }
        
        public ICommand ShowAutotekaRequestHistoryCommand { get; }
        public ICommand ShowLiteReportSampleCommand { get; }
        public ICommand ShowFullReportSampleCommand { get; }
        public ICommand ShowChecksHistoryCommand { get; }
        public ICommand ShowChatCommand { get; }

        public IEnumerable<string> AutotekaLiteChecksInfo { get; }
        public IEnumerable<string> AutotekaFullChecksInfo { get; }

        public override void Prepare(AutotekaWelcomePageNavigationParameter parameter)
        {
            base.Prepare(parameter);
            IsSample = parameter.IsSample;
            // The tariff info appears only outside sample mode; it is set once here and is not
            // reactive.
            ShowAboutTariffInfo = !IsSample;
        }

        protected override async Task ReloadAsync()
        {
            // Reset first, so a missing start page or missing history leaves the link hidden.
            ShowAllChecksVisible = false;
            var startPageDto = await checkManager.AutotekaStartPageAsync();
            StartPageModel = startPageDto;
            var history = Enumerable.Empty<AutotekaCheckHistoryItemVm>();
            var dtos = startPageDto?.History;
            if (dtos is not null)
            {
                // The Select is lazy, so item view models are created each time History is
                // enumerated.
                history = dtos.Take(AutotekaHistoryLimit).Select(CreateHistoryVm);
                // Uses >= rather than >, so exactly 10 checks still show the "show all" link.
                ShowAllChecksVisible = dtos.Count() >= AutotekaHistoryLimit;
            }
            
            History = history;
            IsEmpty = !history.Any();
            // The garage entry point loads only behind the MyAutoNewEntryPoint flag and only when
            // there is at least one check.
            if (MyAutoNewEntryPoint && !IsEmpty)
            {
                await LoadGarageEntryPointAsync(_checksTypes, "auto_checks");
            }
        }

        private Task ShowChecksHistoryAsync()
        {
            return NavigationManager.ShowChecksHistoryPageAsync(_checksTypes);
        }

        private AutotekaCheckHistoryItemVm CreateHistoryVm(AutotekaHistoryItemDto dto)
        {
            var autotekaItem = new AutotekaCheckHistoryItemVm(SelectHistoryItemAsync)
            {
                Title = $"{dto.Model}, {dto.Year}",
                Description = dto.Number,
                Date = dto.LocalCheckDate.ToString("dd.MM.yyyy", Constants.Culture),
                IsProgress = dto.Status == CheckStatus.Progress,
                IsError = dto.Status == CheckStatus.Error,
                HistoryItemDto = dto,
                IsLite = dto.CheckType == AutotekaCheckType.Lite
            };
            
            string imageUrl = dto.ImageUrl;
            // The image URL is applied through AutotekaUtils, which sets the item's image.
            AutotekaUtils.FillAutotekaImage(autotekaItem, imageUrl);

            return autotekaItem;
        }

        private async Task SelectHistoryItemAsync(AutotekaReportDescription reportDescription)
        {
            // Only history item view models open a report; any other report description is
            // ignored.
            if (reportDescription is AutotekaCheckHistoryItemVm itemVm)
            {
                var dto = itemVm.HistoryItemDto;
                ClickstreamProvider.Instance.Send(new LorvitraCarCheckFromHistoryV1("autoteka"));
                await NavigationManager.ShowAutotekaCheckReportAsync(dto, false);
            }
        }

        private Task ShowLiteReportSampleAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraChecksDemoV1("lite"));
            // Uses StartPageModel, which is null until ReloadAsync has finished.
            return AutotekaUtils.ShowAutotekaCheckSample(AutotekaCheckType.Lite, NavigationManager, StartPageModel);
        }

        private Task ShowFullReportSampleAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraChecksDemoV1("full"));
            return AutotekaUtils.ShowAutotekaCheckSample(AutotekaCheckType.Full, NavigationManager, StartPageModel);
        }

        private Task ShowAutotekaRequestHistoryAsync()
        {
            // Demo users are sent to authorisation instead of the request history page.
            if (IsDemo)
            {
                return AuthorizeFromDemoAsync();
            }

            ClickstreamProvider.Instance.Send(new LorvitraCarCheckCarNumberV0());
            return NavigationManager.ShowAutotekaRequestHistoryPageAsync();
        }
    }
}
