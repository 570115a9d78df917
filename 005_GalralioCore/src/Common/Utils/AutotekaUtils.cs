/*
 * Static helpers that turn the user's search filter, check statuses and account settings into
 * counts, texts, colors, icons and navigation. GetAutotekaSelectedFiltersCount feeds
 * SetAutotekaFiltersDescription, which keeps the view model's count and summary text in step with
 * an AutotekaFilterDto. ShowAutotekaFilterAsync and ClearFilter both call it after showing or
 * resetting the filter. ShowAutotekaFilterAsync uses the user's settings and tariff group to
 * choose one of three paths: the real filter page, an upsell popup built by OpenUpSalePopup, or a
 * mock page. The status mappers and GetAutotekaTitleInfo are lookups that return fixed fallback
 * values for unlisted cases.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using Galralio.Core.Common.Logger;
using Galralio.Core.Enums;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Tariffs;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto;
using Galralio.Core.Models.Dto.Check;
using Galralio.Core.Models.RestRequests;
using Galralio.Core.Models.RestResponses.Search;
using Galralio.Core.Navigation;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Resources;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Serilog;

namespace Galralio.Core.Common.Utils
{
    public static class AutotekaUtils
    {
        /// <summary>
        /// Counts how many filter conditions are set, using two rules. AutotekaIsOriginalPts,
        /// AutotekaHasInfo and the three crash flags count only when true. Every other field counts
        /// whenever it is non-null, so a value of false also counts. For example,
        /// AutotekaIsStealing = false with AutotekaHasInfo = false gives 1. The result ranges from
        /// 0 to 15, and OnlyAutoteka is not counted.
        /// </summary>
        public static int GetAutotekaSelectedFiltersCount(AutotekaFilterDto filterModel)
        {
            var count = 0;
            // A null filter counts as no selection and returns 0 instead of throwing.
            if (filterModel == null)
            {
                return count;
            }

            if (filterModel.AutotekaIsOriginalPts == true)
            {
                count++;
            }

            //Отсутствуют признаки качоргования пробега
            if (filterModel.AutotekaIsRealMileage != null)
            {
                count++;
            }

            if (filterModel.AutotekaIsStealing != null)
            {
                count++;
            }

            if (filterModel.AutotekaIsRestrictions != null)
            {
                count++;
            }

            if (filterModel.AutotekaIsPledged != null)
            {
                count++;
            }

            //Только ТС с информацией
            if (filterModel.AutotekaHasInfo == true)
            {
                count++;
            }

            //ДТП
            //Нет
            if (filterModel.AutotekaNoCrashes == true)
            {
                count++;
            }

            //Незначительные
            if (filterModel.AutotekaMinorCrashes == true)
            {
                count++;
            }

            //Значительные
            if (filterModel.AutotekaMajorCrashes == true)
            {
                count++;
            }

            //Авто в такси
            if (filterModel.AutotekaWasInTaxi != null)
            {
                count++;
            }

            //Авто в каршеринге
            if (filterModel.AutotekaWasInCarSharing != null)
            {
                count++;
            }

            //Максимальное количество владельцев
            if (filterModel.AutotekaMaxOwnersCount != null)
            {
                count++;
            }

            //Авто из другой страны
            if (filterModel.AutotekaIsImport != null)
            {
                count++;
            }

            //Количество размещений
            if (filterModel.AutotekaDorviraMinPlacementsCount != null)
            {
                count++;
            }

            // The minimum and maximum placement bounds count as two separate filters when both are
            // set.
            if (filterModel.AutotekaDorviraMaxPlacementsCount != null)
            {
                count++;
            }

            return count;
        }

        /// <summary>
        /// Returns the precheck image size: 20 for Locked and 12 for every other status, Info
        /// included.
        /// </summary>
        public static double GetCheckStatusColorPrecheckImageSize(this AutotekaCheckStatus status)
        {
            return status switch
            {
                AutotekaCheckStatus.Locked => 20,
                AutotekaCheckStatus.Info => 12,
                _ => 12,
            };
        }

        /// <summary>
        /// Red, Orange, Grey and Green share one image name, so any difference among those four has
        /// to come from the color GetCheckStatusColor returns. Unlisted values fall back to a
        /// filled circle.
        /// </summary>
        public static string GetCheckStatusColorImage(AutotekaCheckStatus status)
        {
            return status switch
            {
                AutotekaCheckStatus.Red => "ic_adverts_autoteka_color_new",
                AutotekaCheckStatus.Orange => "ic_adverts_autoteka_color_new",
                AutotekaCheckStatus.Grey => "ic_adverts_autoteka_color_new",
                AutotekaCheckStatus.Green => "ic_adverts_autoteka_color_new",
                AutotekaCheckStatus.Loading => "ic_adverts_autoteka_loading_new",
                AutotekaCheckStatus.Locked => "ic_24_lock",
                AutotekaCheckStatus.Info => "ic_autoteka_info_new",
                _ => "ic_circle_filled",
            };
        }

        /// <summary>
        /// Locked and any unlisted value return null, so no tint is supplied for them.
        /// </summary>
        public static Color? GetCheckStatusColor(this AutotekaCheckStatus status)
        {
            return status switch
            {
                AutotekaCheckStatus.Red => CoreColors.TextDanger,
                AutotekaCheckStatus.Orange => CoreColors.TextWarning,
                AutotekaCheckStatus.Grey => CoreColors.TextDisabled,
                AutotekaCheckStatus.Green => CoreColors.TextSuccess,
                AutotekaCheckStatus.Loading => CoreColors.TextPrimary,
                AutotekaCheckStatus.Locked => null,
                AutotekaCheckStatus.Info => CoreColors.BgBaseDefault,
                _ => null,
            };
        }

        /// <summary>
        /// Only Info gets a black border. Every other status reuses its fill color from
        /// GetCheckStatusColor, so Locked and unlisted values get no border color either.
        /// </summary>
        public static Color? GetCheckStatusBorderColor(this AutotekaCheckStatus status)
        {
            return status switch
            {
                AutotekaCheckStatus.Info => CoreColors.BorderBlack,
                _ => GetCheckStatusColor(status)
            };
        }

        /// <summary>
        /// Returns a font glyph and its color for an advert's check state. A null state yields a
        /// null glyph with a transparent color, so callers get an empty icon rather than an
        /// exception. A defined state not listed here throws NotSupportedException.
        /// </summary>
        public static (string, Color) GetFontIconParams(AutotekaAdvertCarCheckStates? autotekaCheckState)
        {
            return autotekaCheckState switch
            {
                AutotekaAdvertCarCheckStates.Loading => ("\uE84C", CoreColors.DisabledTextColor),
                AutotekaAdvertCarCheckStates.Warning => ("\uE8BA", CoreColors.BackgroundColorNew1),
                AutotekaAdvertCarCheckStates.Success => ("\uF06D", CoreColors.StateSuccessColor),
                AutotekaAdvertCarCheckStates.Locked => ("\uE840", CoreColors.DisabledTextColor3),
                null => (null, Color.Transparent),
                _ => throw new NotSupportedException(autotekaCheckState?.ToString()),
            };
        }

        /// <summary>
        /// True only when every check is marked new. An empty sequence also returns true because
        /// All holds vacuously, and a null sequence makes LINQ throw ArgumentNullException.
        /// </summary>
        public static bool IsNewCheck(System.Collections.Generic.IEnumerable<AutotekaCheckInfoDto> autotekaChecks)
        {
            return autotekaChecks.All(o => o.IsNewCheck);
        }

        public static string GetAutotekaDataActualOn(AutotekaFeedDto autotekaFeedDto)
        {
            if (autotekaFeedDto == null)
            {
                return string.Empty;
            }

            // The update date takes precedence over the creation date. When both are null, or the
            // feed itself is null, the result is an empty string.
            var date = autotekaFeedDto.UpdateDateInLocalTime ?? autotekaFeedDto.CreateDateInLocalTime;
            return date == null
                ? string.Empty
                : date.Value.FormatDateTimeToDayFullMonthYear();
        }

        /// <summary>
        /// Opens a sample report in a pushed web view whose title depends on the check type.
        /// </summary>
        public static Task ShowAutotekaCheckSample(AutotekaCheckType checkType, INavigationManager navigationManager, AutotekaStartPageDto model = null)
        {
            // When model is null or its report link is empty, fixed sample report addresses are
            // used, so the method works without any start-page data.
            var liteMockUrl =
                string.IsNullOrEmpty(model?.LiteReportUrl)
                    ? "https://autoteka.ru/report/web/uuid/42c9097b-54ba-4c5a-bd12-e4020fb690f0?reportBodyOnly=1&hidePromo=1&disableSurvey=1&qd=1"
                    : model.LiteReportUrl;

            var fullMockUrl =
                string.IsNullOrEmpty(model?.FullReportUrl)
                    ? "https://autoteka.ru/report/web/uuid/9e3d9b4b-54af-4b7e-959a-ad9bad63d255?reportBodyOnly=1&hidePromo=1&disableSurvey=1&qd=1"
                    : model.FullReportUrl;

            // Only Lite and Full are handled; any other type throws NotSupportedException before
            // navigation starts.
            var (title, link) = checkType switch
            {
                AutotekaCheckType.Lite => (AutotekaResourceStrings.AutotekaLite2, liteMockUrl),
                AutotekaCheckType.Full => (AutotekaResourceStrings.AutotekaFull2, fullMockUrl),
                _ => throw new NotSupportedException(checkType.ToString())
            };

            // The target URL actions are derived from the chosen link itself.
            return navigationManager.ShowWebViewsAsync(
                title: title,
                url: link,
                navigationType: NavigationType.Push,
                targetUrlActions: link.GetWebViewTargetUrlActions());
        }

        public static void FillAutotekaImage(AutotekaReportDescription item, string imageUrl)
        {
            // A null or empty URL is replaced by a local monochrome image name, so the item always
            // gets some image source.
            item.ImageSource = string.IsNullOrEmpty(imageUrl) ? "ic_autoteka_monochrome" : imageUrl;
        }

        /// <summary>
        /// Обработка внешнего вида Автотеки в поиске
        /// </summary>
        public static void SetAutotekaFiltersDescription(IAutotekaFilterDescriptionViewModel autotekaFilterDescriptionViewModel, AutotekaFilterDto filterModel)
        {
            if (autotekaFilterDescriptionViewModel == null)
            {
                throw new ArgumentNullException(nameof(autotekaFilterDescriptionViewModel));
            }

            if (filterModel == null)
            {
                throw new ArgumentNullException(nameof(filterModel));
            }

            // The count is stored on the view model and also selects the text. A positive count
            // gives a "Selected:" line with the count phrased by ToFiltersDeclension; zero gives
            // the "no filters selected" text.
            var selectedCount = GetAutotekaSelectedFiltersCount(filterModel);

            autotekaFilterDescriptionViewModel.SelectedAutotekaFiltersCount = selectedCount;
            autotekaFilterDescriptionViewModel.AutotekaFiltersDescription = string.Empty;

            if (selectedCount > 0)
            {
                var filtersDeclension = selectedCount.ToFiltersDeclension();
                var description = $"Выбрано: {filtersDeclension}";

                autotekaFilterDescriptionViewModel.AutotekaFiltersDescription = description;
            }
            else
            {
                autotekaFilterDescriptionViewModel.AutotekaFiltersDescription = "Фильтры не выбраны";
            }
        }

        public static async Task ShowAutotekaFilterAsync(ISettingsService settingsService, INavigationManager navigationManager, AutotekaFilterDto filterModel, IAutotekaFilterDescriptionViewModel autotekaFilterDescriptionViewModel, ITariffsManager tariffManager)
        {
            // All inputs are checked except tariffManager, which is only used on the upsell
            // branch.
            if (settingsService == null)
            {
                throw new ArgumentNullException(nameof(settingsService));
            }

            if (navigationManager == null)
            {
                throw new ArgumentNullException(nameof(navigationManager));
            }

            if (filterModel == null)
            {
                throw new ArgumentNullException(nameof(filterModel));
            }

            if (autotekaFilterDescriptionViewModel == null)
            {
                throw new ArgumentNullException(nameof(autotekaFilterDescriptionViewModel));
            }

            // The feature is on when the user's tariff id equals 43 or EnableAutotekaFeed is true.
            // A missing UserInfo makes both tests false.
            var isAutotekaEnabled = settingsService.UserInfo?.TariffId == 43
                                    || settingsService.UserInfo?.EnableAutotekaFeed == true;
            // When the feature is off, the tariff group picks the fallback. Free and Comfort users
            // get an offer to move to the Business group, and every other group sees the mock
            // filter page.
            var tariffGroup = ConstUtils.GetTariffGroup(settingsService);

            if (isAutotekaEnabled)
            {
                var parameter = new SearchAutotekaFilterPageNavigationParameter
                {
                    Filter = filterModel
                };
                // The page receives filterModel through the parameter. After the awaited call
                // completes, the view model is notified and the count and summary are recomputed
                // from filterModel.
                await navigationManager.ShowSearchAutotekaFilterPageAsync(parameter);

                autotekaFilterDescriptionViewModel.OnAutotekaFilterChanged();
                SetAutotekaFiltersDescription(autotekaFilterDescriptionViewModel, filterModel);
            }
            else if (tariffGroup == TariffGroupTypeEnum.Free || tariffGroup == TariffGroupTypeEnum.Comfort)
            {
                await OpenUpSalePopup(
                    navigationManager,
                    tariffManager,
                    TariffGroupEnum.Business,
                    "Предпроверка и\u00A0фильтры от\u00A0Автотеки" +
                    " в\u00A0тарифе «Бизнес»",
                    "Помогут отсеять проблемные авто, например:" +
                    " с\u00A0крупными ДТП, в\u00A0залоге" +
                    " или\u00A0после работы в\u00A0такси",
                    "ImgAutotekaInfoPreCheck");
            }
            else
            {
                await navigationManager.ShowSearchAutotekaFilterMockPageAsync();
            }
        }

        /// <summary>
        /// Fetches upsell terms for groupEnum and shows them in a backdrop page on the given layer,
        /// which defaults to Page.
        /// </summary>
        public static async Task OpenUpSalePopup(
            INavigationManager navigationManager,
            ITariffsManager tariffManager,
            TariffGroupEnum groupEnum,
            string title,
            string description,
            string image = null,
            OverlayLayer layer = OverlayLayer.Page)
        {
            var request = new UpSaleRequest { UpsaleGroup = groupEnum };
            var upsaleInfo = await tariffManager.GetUpsaleInfoAsync(request);

            // No popup is shown when the upsell info is null or CanUpsale is false; the method
            // simply completes.
            if (upsaleInfo == null || !upsaleInfo.CanUpsale)
            {
                return;
            }

            if (image != null)
            {
                // image arrives as a resource key and is replaced by the provider's string for it.
                // A null key passes through unchanged, and if no provider resolves, the image
                // becomes null.
                image = BaseCompositionRoot.Container.Resolve<IResourceProvider>()
                    ?.GetString(image);
            }

            var upSaleModelResponse = new UpSaleModelResponse
            {
                Title = title,
                Description = description,
                ButtonText = "Сменить тариф за\u00A0" +
                             $"{upsaleInfo.Price.ToPrice(false, SignOptions.None, true)}",
                InfoTitle = "Доплатите, чтобы\u00A0повысить тариф",
                InfoDescription = "Остаток по\u00A0текущему тарифу пойдёт " +
                                  "\nв\u00A0счёт" +
                                  " оплаты нового",
                Tariff = upsaleInfo.Tariffs?.FirstOrDefault(),
                CanUpsale = upsaleInfo.CanUpsale,
                Image = image,
                Hint = upsaleInfo.Hint
            };

            var upSaleNavigationParameter = new UpSaleNavigationParameter(upSaleModelResponse);
            await navigationManager.ShowUpSaleBackdropPageAsync(upSaleNavigationParameter, layer);
        }

        public static void SetShowAutotekaFilter(ISettingsService settingsService, IAutotekaFilterDescriptionViewModel autotekaFilterDescriptionViewModel)
        {
            if (settingsService == null)
            {
                throw new ArgumentNullException(nameof(settingsService));
            }

            if (autotekaFilterDescriptionViewModel == null)
            {
                throw new ArgumentNullException(nameof(autotekaFilterDescriptionViewModel));
            }

            // The filter is available only when UserInfo exists and its ShowAutotekaFeed flag is
            // true.
            autotekaFilterDescriptionViewModel.IsAutotekaFilterAvailable = settingsService.UserInfo?.ShowAutotekaFeed ?? false;
        }

        public static void ClearFilter(AutotekaFilterDto filterModel, IAutotekaFilterDescriptionViewModel autotekaFilterDescriptionViewModel)
        {
            if (filterModel == null)
            {
                throw new ArgumentNullException(nameof(filterModel));
            }

            if (autotekaFilterDescriptionViewModel == null)
            {
                throw new ArgumentNullException(nameof(autotekaFilterDescriptionViewModel));
            }

            // Every field counted by GetAutotekaSelectedFiltersCount is reset to null, and
            // OnlyAutoteka is set to false.
            filterModel.AutotekaIsOriginalPts = null;
            filterModel.AutotekaIsRealMileage = null;
            filterModel.AutotekaIsStealing = null;
            filterModel.AutotekaIsRestrictions = null;
            filterModel.AutotekaIsPledged = null;
            filterModel.AutotekaHasInfo = null;
            filterModel.AutotekaNoCrashes = null;
            filterModel.AutotekaMinorCrashes = null;
            filterModel.AutotekaMajorCrashes = null;
            filterModel.AutotekaWasInTaxi = null;
            filterModel.AutotekaWasInCarSharing = null;
            filterModel.AutotekaMaxOwnersCount = null;
            filterModel.OnlyAutoteka = false;
            filterModel.AutotekaIsImport = null;
            filterModel.AutotekaDorviraMinPlacementsCount = null;
            filterModel.AutotekaDorviraMaxPlacementsCount = null;
            
            // Recomputing after the reset brings the count to 0, so the view model shows the "no
            // filters selected" text.
            SetAutotekaFiltersDescription(autotekaFilterDescriptionViewModel, filterModel);
        }

        /// <summary>
        /// Получение титла, сабтайтла для инфо окна с Автотекой
        /// </summary>
        /// <param name="settingsService">Сервис настроек</param>
        /// <param name="logger">Логгер</param>
        public static (string, string) GetAutotekaTitleInfo(ISettingsService settingsService, ILogger logger)
        {
            // The checks run in a fixed order. A user who cannot purchase gets the pre-check title
            // with no subtitle. A trial tariff gets the "what does this mean" subtitle. Only after
            // both checks does the tariff group choose the pair.
            if (!settingsService.UserInfo.IsPurchaseEnable())
            {
                return ("Предпроверка от Автотеки", string.Empty);
            }

            if (ConstUtils.IsTrialTariff(settingsService))
            {
                return ("Предпроверка от Автотеки", "Что это означает?");
            }

            try
            {
                // Free gets the prompt to enable the pre-check. StartOld, Comfort and Start get
                // the report title with that same prompt. Business and Pro get the explanation
                // prompt, and any other group gets no subtitle.
                return ConstUtils.GetTariffGroup(settingsService) switch
                {
                    TariffGroupTypeEnum.Free => ("Предпроверка от Автотеки", "Подключить предпроверку"),
                    TariffGroupTypeEnum.StartOld or TariffGroupTypeEnum.Comfort or TariffGroupTypeEnum.Start => ("Отчет Автотеки", "Подключить предпроверку"),
                    TariffGroupTypeEnum.Business or TariffGroupTypeEnum.Pro => ("Предпроверка от Автотеки", "Что это означает?"),
                    _ => ("Предпроверка от Автотеки", string.Empty)
                };
            }
            catch (NotSupportedException)
            {
                // A NotSupportedException from the group lookup falls back to the default pair
                // without logging.
                return ("Предпроверка от Автотеки", string.Empty);
            }
            catch (Exception ex)
            {
                // Any other exception is logged first and then the same default pair is returned,
                // so callers never see an exception from the group lookup.
                logger.Error(ex);
                return ("Предпроверка от Автотеки", string.Empty);
            }
        }
    }
}
