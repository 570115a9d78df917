/*
 * Shows the user's notification channels as a list and opens a channel's messages when one is
 * tapped. Items are reloaded through LoadItemsAsync whenever the page appears and whenever a push
 * arrives. The same load refreshes the shared NotificationViewModel unread flags and the app
 * badge. A navigation parameter can supply the channels directly. A URI with a "channel" query
 * waits for Items to fill, then opens that channel's messages once.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using DynamicData.Binding;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Helpers;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Notifications;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Home.Items;
using Galralio.Core.ViewModels.Main;

namespace Galralio.Core.ViewModels.Home
{
    public class NotificationsPageViewModel : BaseItemsPageViewModel<NotificationItemViewModel,
        NavigationParameter<Models.Dto.Notifications.NotificationChannelDto[]>>
    {
        private readonly INotificationsManager _notificationsManager;
        private readonly IDisposable _subscription;
        private readonly NotificationViewModel _notificationVM;
        /// <summary>
        /// Channel name taken from the URI query. It is cleared once it has been acted on, so later
        /// Items changes are filtered out and the page is not opened again.
        /// </summary>
        private string _channel = string.Empty;

        public NotificationsPageViewModel(
            INotificationsManager notificationsManager,
            NotificationViewModel notificationViewModel)
        {
            MainContentState.IsBusy = true;

            _notificationsManager = notificationsManager;
            _notificationVM = notificationViewModel;
            OpenMessagesPageCommand = this.CreateCommandFromTask<NotificationItemViewModel>(ShowMessagesAsync);
            
            // Appearance events are throttled, so a burst within 200 ms causes one forced reload,
            // started after the burst ends.
            IsAppearingObservable
                .Throttle(TimeSpan.FromMilliseconds(200))
                .SubscribeAsync(async _ => await ReloadContentAsync(true))
                .DisposeWith(SubscriptionDisposables);

            // Push notifications trigger a forced reload at most once per 5 s quiet period. The
            // handle is also kept in a field so ViewDisappearing can stop push-driven reloads.
            _subscription = NotificationHelper.Instance.IsPushReceived.ToSignal()
                .Throttle(TimeSpan.FromSeconds(5))
                .SubscribeAsync(_ => ReloadContentAsync(true))
                .DisposeWith(SubscriptionDisposables);
        }

        public ICommand OpenMessagesPageCommand { get; }

        public override void Prepare(NavigationParameter<Models.Dto.Notifications.NotificationChannelDto[]> parameter)
        {
            // A null array leaves the current Items untouched.
            if (parameter.Data == null)
            {
                return;
            }
            
            Items.ReplaceWith(parameter.Data.Select(w => new NotificationItemViewModel(w)));
        }

        public override void Prepare(UriNavigationParameter param)
        {
            base.Prepare(param);
            
            if (param.Queries.IsNullOrEmpty())
            {
                return;
            }

            // A missing "channel" value becomes empty, which skips the auto-open below.
            _channel = param.Queries.GetStringValue("channel") ?? string.Empty;

            if (!string.IsNullOrEmpty(_channel))
            {
                // Items are empty until the first load finishes, so opening waits for the first
                // non-empty change set.
                Items
                    .ToObservableChangeSet()
                    .ThrottleMs()
                    .Where(x => x.Any() && !string.IsNullOrEmpty(_channel))
                    .ToSignal()
                    .SubscribeAsync(async _ =>
                    {
                        // Parsing ignores case, so "supportchat" matches SupportChat.
                        Enum.TryParse(_channel, true, out PushChannel channel);

                        NotificationItemViewModel element = Items.FirstOrDefault(item => item.Model.Channel == channel);

                        // The channel is cleared before navigating, so changes made while the page
                        // is open cannot trigger a second navigation.
                        _channel = string.Empty;

                        if (element != null)
                        {
                            await ShowMessagesAsync(element);
                        }
                    })
                    .DisposeWith(SubscriptionDisposables);
            }
        }

        public override void ViewDisappearing()
        {
            base.ViewDisappearing();
            
            _subscription?.Dispose();
        }

        /// <summary>
        /// Fetches the hub and refreshes the badge before checking the result, so the badge updates
        /// even when no channels come back.
        /// </summary>
        protected override async Task<System.Collections.Generic.IEnumerable<NotificationItemViewModel>> LoadItemsAsync(bool forceUpdate)
        {
            var notificationChannels = await _notificationsManager.GetHubAsync();

            await NotificationHelper.Instance.SetBadgeAsync();

            if (notificationChannels == null || notificationChannels.Length == 0)
            {
                IsEmpty = true;
                // For this reference type, default is null rather than an empty sequence.
                return default;
            }

            // The flag is true if any channel's Badge is above zero. For badges 0 and 3 it is
            // true, but HasNotification is set only when HasNotificationHub is also true.
            _notificationVM.HasUnreadMessages = notificationChannels.Select(a => a)
                .Any(item => item.Badge > 0);
            _notificationVM.HasNotification = _notificationVM.HasNotificationHub && _notificationVM.HasUnreadMessages;

            return notificationChannels
                .Select(w => new NotificationItemViewModel(w))
                .ToArray();
        }

        private async Task ShowMessagesAsync(NotificationItemViewModel item)
        {
            // The analytics event is sent only for channels with a key. Navigation happens either
            // way.
            if (!string.IsNullOrEmpty(item.Model.AnalyticKey))
            {
                ClickstreamProvider.Instance.Send(new LorvitraNotificatonCenterItemV1(item.Model.AnalyticKey));
            }

            // The support chat channel opens its own page. Every other channel opens the detail
            // page with its DTO.
            if (item.Model.Channel == PushChannel.SupportChat)
            {
                await NavigationManager.ShowSupportChatPageAsync(NavigationType.Push);
            }
            else
            {
                var navigationParameter = new NavigationParameter<Models.Dto.Notifications.NotificationChannelDto>(item.Model);
                
                await NavigationManager.NavigateAsync<NotificationsDetailPageViewModel, NavigationParameter<Models.Dto.Notifications.NotificationChannelDto>>(navigationParameter, NavigationType.Push);
            }
        }
    }
}
