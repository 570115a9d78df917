/*
 * Decides whether the backend is reachable and shows a red network-problem toast when it is not. A
 * check passes only if the shared network-access value reports Internet and a ping through the
 * lazily resolved mobile manager succeeds. A successful ping also clears
 * ShowNetworkIssueToastWithTabs. After StartMonitoringConnectivity subscribes, each connectivity
 * change re-runs the check on the main thread.
 */
using Galralio.Core.Common;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Mobile;
using Galralio.Core.Services.Network;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Galralio.Core.IoC.Base;
using Galralio.Core.Services.Dialogs;
using static Galralio.Core.HProvider;
using Galralio.Core.Enums;
using System.Threading;
namespace Galralio.Services.Network
{
    public partial class NetworkService : INetworkService
    {
        /// <summary>
        /// Resolved from the container on first use, not at construction, so IMobileManager needs
        /// to be registered only by the time a check runs.
        /// </summary>
        readonly Lazy<IMobileManager> _mobileManager = new(
            () => BaseCompositionRoot.Container.Resolve<IMobileManager>());

        readonly IDialogsService _dialogsService;

        public NetworkService(IDialogsService dialogsService)
        {
            _dialogsService = dialogsService;
        }


        public bool IsForeignIp { get; set; }
        public bool CanShowNetworkIssue { get; set; }
        public bool ShowNetworkIssueToastWithTabs { get; set; }
        public bool IsNetworkIssueToastShown { get; set; }



        public async Task<bool> CheckAvailableNetworkAccess()
        {
            // Returns false without a ping, so an offline check sends no request and leaves the
            // tabs flag unchanged.
            if (Shared.NetworkAccess != HNetworkAccess.Internet)
                return false;
            bool networkAvailable = false;
            networkAvailable = await _mobileManager.Value.PingWith401Async(CancellationToken.None);
            // Only a successful ping resets the flag; a failed ping leaves it as it was.
            if (networkAvailable)
                ShowNetworkIssueToastWithTabs = false;
            return networkAvailable;
        }

        public async Task<bool> CheckConnection()
        {
            if (!await CheckAvailableNetworkAccess())
            {
                // Unlike the connectivity-change path, this toast ignores CanShowNetworkIssue and
                // ShowNetworkIssueToastWithTabs.
                await _dialogsService.ToastAsync(
                    "Проблемы с сетью",
                    null,
                    ToastContainerType.Default,
                    true,
                    true,
                    true,
                    backgroundColor: CoreColors.TextDanger);
                return false;
            }
            return true;
        }
        public void StartMonitoringConnectivity()
        {
            Connectivity.ConnectivityChanged += OnConnectivityChanged;
        }

        public void StopMonitoringConnectivity()
        {
            Connectivity.ConnectivityChanged -= OnConnectivityChanged;
        }

        void OnConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            // The event may arrive off the UI thread, so the toast work is marshalled to the main
            // thread and not awaited.
            MainThread.InvokeOnMainThreadAsync(ShowDisConnectivityIssueAsync)
                .FireAndForget(false);
        }

        async Task ShowDisConnectivityIssueAsync()
        {
            // Closing first hides any toast still showing once connectivity returns, even when no
            // new toast follows.
            await _dialogsService.CloseCurrentToastAsync();
            if (CanShowNetworkIssue && !await CheckAvailableNetworkAccess())
            {
                if (!ShowNetworkIssueToastWithTabs)
                    await _dialogsService.ToastAsync(
                        "Проблемы с сетью",
                        null,
                        ToastContainerType.Default,
                        true,
                        false,
                        true,
                        backgroundColor: CoreColors.TextDanger);
            }

        }
    }
}
