/*
 * Prepare stores the deep link parameter, and InitializeAsync compares the link's path with the
 * deep link constants and awaits the navigation or popup that matches. The page always closes
 * itself afterwards, including for a null parameter, an unknown path or a failure. Some targets
 * need data first: a story is fetched by id through the in-app communications manager, and the
 * wheel of fortune is started through the mobile manager. The up-sale popup also uses the tariffs
 * manager.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Galralio.Core.Common;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Managers.InAppCommunications;
using Galralio.Core.Managers.Mobile;
using Galralio.Core.Managers.Tariffs;
using Galralio.Core.Models.RestResponses.Games;
using Galralio.Core.Models.RestResponses.InAppCommunication;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Resources;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.SpecialPrograms;
using Galralio.Core.ViewModels.Tariffs;

namespace Galralio.Core.ViewModels.Common
{
    /// <summary>
    /// Loading screen for deep links whose target needs data or a service call first: it opens
    /// the target of the link's path and then removes itself from the stack.
    /// </summary>
    public class DeeplinkLoadingPageVm : BasePageViewModel
    {
        private readonly IInAppCommunicationsManager _inAppCommunicationsManager;
        private readonly IMobileManager _mobileManager;
        private readonly ITariffsManager _tariffsManager;

        /// <summary>
        /// The parameter is null until Prepare runs; when it is null, InitializeAsync only closes
        /// the page.
        /// </summary>
        private UriNavigationParameter _parameter;

        public DeeplinkLoadingPageVm(
            IInAppCommunicationsManager inAppCommunicationsManager,
            IMobileManager mobileManager,
            ITariffsManager tariffsManager)
        {
            _inAppCommunicationsManager = inAppCommunicationsManager;
            _mobileManager = mobileManager;
            _tariffsManager = tariffsManager;
        }

        public override void Prepare(UriNavigationParameter param)
        {
            _parameter = param;
        }

        public override async Task InitializeAsync()
        {
            try
            {
                if (_parameter != null)
                {
                    // If this throws, the finally below still closes the page, and the exception
                    // then reaches the caller.
                    await OpenTargetAsync(_parameter);
                }
            }
            finally
            {
                // The target is already on top, so the loading page is taken out from under it.
                await ForceCloseAsync();
            }
        }

        private Task OpenTargetAsync(UriNavigationParameter parameter)
        {
            // Paths are matched exactly against the constants. An unmatched path gets a completed
            // task, so the page simply closes.
            switch (parameter.UriPath)
            {
                case Constants.DeepLinks.DorviraAuction:
                    // The auction tab comes from the first value of the tab query key, or null
                    // when the key is absent.
                    return NavigationManager.NavigateAuctionAsync(GetQuery(parameter, Constants.DeepLinks.AuctionTabSlugKey));
                case Constants.DeepLinks.Stories:
                    return ShowStoryAsync(parameter);
                case Constants.DeepLinks.SpecialPrograms.Main:
                    // The list is shown on the global overlay layer.
                    return NavigationManager.Overlay.Show<SpecialProgramsListPageViewModel>(OverlayLayer.Global);
                case Constants.DeepLinks.SpecialPrograms.Credit:
                    return NavigationManager.CreditPageAsync();
                case Constants.DeepLinks.SpecialPrograms.ExtendedWarranty:
                    return NavigationManager.OpenContinueGuaranteeAsync();
                case Constants.DeepLinks.SpecialPrograms.HelpCard:
                    return NavigationManager.OpenRoadAssistantCardsPageAsync();
                case Constants.DeepLinks.WheelFortune:
                    // Users on a free tariff get the trial wheel; everyone else, including users
                    // with no known user info, gets the Adp wheel.
                    return ShowWheelFortuneAsync(SettingsService.UserInfo?.IsFreeTariff == true
                        ? WheelFortuneType.Trial
                        : WheelFortuneType.Adp);
                case Constants.DeepLinks.WheelFortuneAdp:
                    return ShowWheelFortuneAsync(WheelFortuneType.Adp);
                case Constants.DeepLinks.WheelFortuneTrial:
                    return ShowWheelFortuneAsync(WheelFortuneType.Trial);
                case Constants.DeepLinks.NewTariffs:
                    return NavigationManager.ShowTariffsPageAsync();
                case Constants.DeepLinks.CurrentTariff:
                    return NavigationManager.ShowCurrentTariffPageAsync();
                case Constants.DeepLinks.FreeBusinessTariff:
                    return NavigationManager.NavigateAsync<FreeBusinessTariffPageViewModel>();
                case Constants.DeepLinks.BusinessTariff:
                    return NavigationManager.OpenBusinessTariffPageAsync();
                case Constants.DeepLinks.LandingPostponedPublication:
                    return NavigationManager.ShowPostponedPublicationPageAsync();
                case Constants.DeepLinks.Logout:
                    return NavigationManager.LogoutAsync();
                case Constants.DeepLinks.BusinessUpSale:
                    // This opens the up-sale popup for the Business tariff group with a fixed
                    // title, description, image name and overlay layer.
                    return AutotekaUtils.OpenUpSalePopup(NavigationManager, _tariffsManager, TariffGroupEnum.Business,
                        ResourceStrings.UpsaleTitle1, ResourceStrings.UpsaleDescription1, "ImgAutotekaInfoPreCheck",
                        OverlayLayer.Global);
                default:
                    return Task.CompletedTask;
            }
        }

        private async Task ShowStoryAsync(UriNavigationParameter parameter)
        {
            // A story link carries the communication id in its path; without one nothing opens.
            if (!parameter.IdFromUriPath.HasValue)
            {
                return;
            }

            var model = await _inAppCommunicationsManager.GetByIdAsync((int)parameter.IdFromUriPath.Value);
            if (model == null)
            {
                return;
            }

            // An unknown id (a null model) returns above. The viewer gets a list of one story,
            // starting at index 0.
            await NavigationManager.ShowInAppCommunicationAsync(
                new InAppCommunicationSelectedModel { Model = new[] { model }, Index = 0 });
        }

        private async Task ShowWheelFortuneAsync(WheelFortuneType type)
        {
            var response = await _mobileManager.InitWheelOfFortune(type);

            // Nothing is shown if the wheel could not be initialised.
            if (response != null)
            {
                await NavigationManager.ShowWheelFortuneAsync(
                    new WheelOfFortuneModel { WheelOfFortuneResponse = response, WheelFortuneType = type });
            }
        }

        /// <summary>
        /// Returns the first value for the key, or null when there are no queries, the key is
        /// missing, or its value list is null or empty.
        /// </summary>
        private static string GetQuery(UriNavigationParameter parameter, string key) =>
            parameter.Queries != null && parameter.Queries.TryGetValue(key, out var values)
                ? values?.FirstOrDefault()
                : null;
    }
}
