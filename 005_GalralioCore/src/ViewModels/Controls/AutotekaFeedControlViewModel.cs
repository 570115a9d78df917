/*
 * Shows an Autoteka pre-check block for one advert and turns its two taps into navigation. A host
 * calls LoadAutoteka first: it stores the advert id, page name and delayed-car flag, caches the
 * tariff group, and fills the title, loading text and relevance fields from the given status and
 * feed. The subtitle command chooses between an upsell popup, the business tariff page and a
 * description page by tariff. The check command uses the stored advert id and the last assigned
 * feed to open the found-checks page, or the check-by-advert page when no usable feed preview
 * exists.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Check;
using Galralio.Core.Managers.Tariffs;
using Galralio.Core.Models.Dto.Check;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Controls
{
    public class AutotekaFeedControlViewModel : BaseViewModel
    {
        private readonly ISettingsService _settingsService;

        private readonly ICheckManager _checkManager;

        /// <summary>
        /// Stays null until LoadAutoteka gets an advert id; while null, both check paths return
        /// without doing anything.
        /// </summary>
        private int? _advertId;

        private bool _isDelayedCar;

        private string _fromPage;

        /// <summary>
        /// Cached once per LoadAutoteka call; the subtitle command switches on this cached value,
        /// while its inner checks read the settings again at tap time.
        /// </summary>
        private TariffGroupTypeEnum _tariffType;

        public AutotekaFeedControlViewModel(
            ISettingsService settingsService,
            ICheckManager checkManager)
        {
            AutotekaFeedDto = new AutotekaFeedDto();
            _settingsService = settingsService;
            _checkManager = checkManager;
            OpenAutotekaSubtitleCommand = this.CreateCommandFromTask(OpenAutotekaSubtitleAsync);
            // Recomputed whenever either the feed or the button text changes, so reassigning
            // AutotekaFeedDto in LoadAutoteka updates whether the check command can run.
            var canOpenAutotekaCheck = this.WhenAnyValue(
                o => o.AutotekaFeedDto,
                o => o.OpenAutotekaCheckText,
                CheckCanOpenAutotekaCheck);

            OpenAutotekaCheckCommand = this.CreateCommandFromTask(
                OpenAutotekaCheckAsync,
                canOpenAutotekaCheck);
        }

        public ICommand OpenAutotekaSubtitleCommand { get; }

        public ICommand OpenAutotekaCheckCommand { get; }

        [Reactive]
        public bool AutotekaReportAvailable { get; private set; }

        [Reactive]
        public string AutotekaBlockTitle { get; private set; }

        [Reactive]
        public string AutotekaBlockSubTitle { get; private set; }

        [Reactive]
        public bool AutotekaShowDataRelevanceInfo { get; private set; }

        [Reactive]
        public string AutotekaDataActualOn { get; private set; }

        [Reactive]
        public string AutotekaLoadingStatusText { get; private set; }

        [Reactive]
        public AutotekaFeedDto AutotekaFeedDto { get; private set; }

        [Reactive]
        public string OpenAutotekaCheckText { get; private set; }

        [Reactive]
        public bool IsFreeTariff { get; private set; }

        /// <summary>
        /// Resets the visible state on every call, then fills it step by step, stopping early when
        /// there is no advert, no status or no feed. The title and subtitle are set before the
        /// advert check, so they appear even when the method stops there.
        /// </summary>
        public void LoadAutoteka(AutotekaCheckStatus? autotekaCheckStatus, AutotekaFeedDto autotekaFeed, int? advertId, string fromPage, bool isDelayerCar = false)
        {
            _advertId = advertId;
            _fromPage = fromPage;
            _isDelayedCar = isDelayerCar;
            AutotekaShowDataRelevanceInfo = false;
            IsFreeTariff = ConstUtils.IsFreeTariff(_settingsService);
            AutotekaLoadingStatusText = string.Empty;
            OpenAutotekaCheckText = "Получить отчет Автотеки";
            _tariffType = ConstUtils.GetTariffGroup(SettingsService);
            var (autotekaTitle, subtitle) = GetAutotekaTitleInfo();
            AutotekaBlockTitle = autotekaTitle;
            AutotekaBlockSubTitle = subtitle;
            if (_advertId is null)
            {
                return;
            }

            AutotekaReportAvailable = autotekaCheckStatus is not null;
            if (!AutotekaReportAvailable)
            {
                return;
            }

            // A Loading status shows the waiting text and clears the subtitle below, so the two
            // never show together; any other status leaves the text empty and keeps the subtitle.
            AutotekaLoadingStatusText = autotekaCheckStatus is AutotekaCheckStatus.Loading
                ? "Идет загрузка предпроверки, пожалуйста, подождите"
                : string.Empty;

            if (!string.IsNullOrEmpty(AutotekaLoadingStatusText))
            {
                AutotekaBlockSubTitle = string.Empty;
            }

            if (autotekaFeed is null)
            {
                return;
            }

            var actualOnString = AutotekaUtils.GetAutotekaDataActualOn(autotekaFeed);
            // The relevance line needs both a paid tariff and a non-empty date string: a paid
            // tariff with a date shows it, but a free tariff hides it even when the feed has one.
            AutotekaShowDataRelevanceInfo = !IsFreeTariff && !string.IsNullOrEmpty(actualOnString);
            AutotekaDataActualOn = actualOnString;

            // Assigned last, so the can-execute observable sees the new feed only after the other
            // fields are filled.
            AutotekaFeedDto = autotekaFeed;
        }

        private (string AutotekaTitle, string Subtitle) GetAutotekaTitleInfo()
        {
            return AutotekaUtils.GetAutotekaTitleInfo(_settingsService, logger);
        }

        private async Task GetAutotekaCheckAsync()
        {
            if (!_advertId.HasValue)
            {
                return;
            }

            var parameter = new AutotekaCheckByAdvertNavigationParameter(_advertId.Value);

            await NavigationManager.ShowAutotekaCheckByAdvertPageAsync(parameter);
        }

        private async Task OpenAutotekaSubtitleAsync()
        {
            // Free and Comfort groups get the Business upsell popup. Other groups are checked
            // again against live settings: a free tariff logs an activate event and opens the
            // business tariff page, a trial or Business/Pro group logs an info event and opens the
            // description page, and any other case does nothing.
            switch (_tariffType)
            {
                case TariffGroupTypeEnum.Free:
                case TariffGroupTypeEnum.Comfort:
                    await OpenUpSalePopup();
                    return;

                default:
                {
                    if (ConstUtils.IsFreeTariff(_settingsService))
                    {
                        ClickstreamProvider.Instance.Send(new LorvitraAutoPageBlockActionV1("precheck_activate", blockType: "precheck_autoteka", fromPage: _fromPage));
                        await NavigationManager.OpenBusinessTariffPageAsync();
                        return;
                    }

                    if (ConstUtils.IsTrialTariff(_settingsService) ||
                        ConstUtils.GetTariffGroup(_settingsService) is TariffGroupTypeEnum.Business or TariffGroupTypeEnum.Pro)
                    {
                        ClickstreamProvider.Instance.Send(new LorvitraAutoPageBlockActionV1("additional_info", blockType: "precheck_autoteka", fromPage: _fromPage));
                        await NavigationManager.ShowAutotekaCarPreCheckDescriptionPageAsync();
                        return;
                    }

                    break;
                }
            }
        }

        private async Task OpenAutotekaCheckAsync()
        {
            if (!_advertId.HasValue)
            {
                return;
            }

            // The event is sent before any lookup, so it is recorded even when navigation falls
            // back or stops.
            ClickstreamProvider.Instance.Send(new LorvitraAutoPageAutotekaCheckV1(_advertId.Value, _fromPage ?? string.Empty, _isDelayedCar));

            // The feed is read once into a local, so every step after the awaits uses the same
            // instance even if LoadAutoteka replaces the property meanwhile.
            var autotekaFeedDto = AutotekaFeedDto;
            var feedId = autotekaFeedDto.Id;

            // An Id of 0 means there is no feed to preview, so the user is sent to the
            // check-by-advert page instead.
            if (feedId == 0)
            {
                await GetAutotekaCheckAsync();
                return;
            }

            // Only the Lite preview is requested; a null payload falls back to the same
            // check-by-advert page.
            var getPreviewResult = await _checkManager.AutotekaPreviewAsync(feedId, AutotekaCheckType.Lite);
            var previewPageData = getPreviewResult.payload;

            if (previewPageData is null)
            {
                await GetAutotekaCheckAsync();
                return;
            }

            var startPageData = await _checkManager.AutotekaStartPageAsync();

            // Without start-page data the method returns without navigating or falling back.
            if (startPageData is null)
            {
                return;
            }

            var parameter = new AutotekaFoundChecksPageNavigationParameter(
                autotekaFeedDto.Id,
                previewPageData,
                startPageData);

            await NavigationManager.ShowAutotekaFoundChecksPageAsync(parameter);
        }

        /// <summary>
        /// The command is enabled when the button text matches this literal, and otherwise only
        /// when a feed object is present.
        /// </summary>
        private static bool CheckCanOpenAutotekaCheck(AutotekaFeedDto autotekaFeed, string openAutotekaCheckText)
        {
            if (openAutotekaCheckText == "Подключить предпроверенную ленту")
            {
                return true;
            }

            return autotekaFeed is not null;
        }

        private async Task OpenUpSalePopup()
        {
            var tariffsManager = BaseCompositionRoot.Container.Resolve<ITariffsManager>();
            await AutotekaUtils.OpenUpSalePopup(NavigationManager, tariffsManager, TariffGroupEnum.Business,
                "Предпроверка от\u00A0Автотеки доступна в\u00A0тарифе «Бизнес»", "Покажет ДТП, скрутку пробега, работу в\u00A0такси, ограничения и\u00A0многое другое", "ImgAutotekaInfoUpsale");
        }
    }
}
