/*
 * Represents one in-app communication banner in a search result list and handles its tap. The
 * constructor wires OpenCommand to OnShowInfo. OnShowInfo resolves the navigation, network and
 * in-app communication services from the container at click time. It acts on the banner's first
 * image, logs a clickstream event and marks the banner viewed before navigating by that image's
 * button type.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Mvvm;
using Galralio.Core.Enums;
using Galralio.Core.IoC.Base;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.InAppCommunication;
using Galralio.Core.Navigation;
using Galralio.Core.Services.InAppCommunications;
using Galralio.Core.Services.Network;
using Galralio.Core.ViewModels.Search.Items;

namespace Galralio.Core.ViewModels.Story.Items
{
    public class BannerItemViewModel : BindableBase,
        ISearchResultItemViewModel
    {
        /// <summary>
        /// Page key sent with the click event; a null key is sent as an empty string.
        /// </summary>
        private string _fromPageKey;
        public Action<BannerItemViewModel> RemoveItemAction;

        public BannerItemViewModel(
            InAppCommunicationModel banner,
            bool isBigCar = false,
            Action<BannerItemViewModel> action = null,
            string fromPageKey = null)
        {
            Banner = banner;
            IsBigCar = isBigCar;
            RemoveItemAction = action;
            _fromPageKey = fromPageKey;
            OpenCommand = async () =>
            {
                await OnShowInfo();
            };
        }

        public Func<Task> OpenCommand { get; set; }
        public InAppCommunicationModel Banner { get; set; }
        public bool IsBigCar { get; set; }

        /// <summary>
        /// Every precondition is checked before any event is sent or the banner is marked viewed,
        /// so a tap with no connection, no resolved services or no images leaves no trace.
        /// </summary>
        private async Task OnShowInfo()
        {
            var navigationManager = BaseCompositionRoot.Container.Resolve<INavigationManager>();
            var internetService = BaseCompositionRoot.Container.Resolve<INetworkService>();

            // Only the first image's button type, link and title drive the action; a banner with
            // null or empty Images is ignored.
            var banner = Banner.Images?.FirstOrDefault();

            if (internetService is null ||
                !await internetService.CheckConnection() ||
                navigationManager is null ||
                banner is null)
            {
                return;
            }

            ClickstreamProvider.Instance.Send(new LorvitraItemFeedBannerClickV1(
                "open",
                Banner.Id,
                _fromPageKey ?? string.Empty));

            BaseCompositionRoot.Container.Resolve<IInAppCommunicationsService>()?.SetViewed(Banner, false);

            switch (banner.StoryButtonType)
            {
                case StoryButtonType.Launcher:
                    // In-app navigation is tried first; when it returns false, the same link is
                    // handed to HProvider.Shared.LauncherOpenAsync.
                    if (!await navigationManager.NavigateAsync(new Uri((banner.ButtonLink ?? string.Empty))))
                    {
                        await HProvider.Shared.LauncherOpenAsync(banner.ButtonLink ?? string.Empty);
                    }
                    break;
                case StoryButtonType.WebView:
                    await navigationManager.ShowWebViewsAsync(banner.Title, banner.ButtonLink);
                    break;
                // Button types other than the three listed throw; CloseToRootAndNavigateToTab does
                // nothing here beyond the event and the viewed mark above.
                default:
                    throw new ArgumentOutOfRangeException();
                case StoryButtonType.CloseToRootAndNavigateToTab:
                    break;
            }
        }
    }
}
