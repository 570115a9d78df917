/*
 * Prepare takes the channel from the navigation parameter, and InitializeAsync clears the list,
 * loads the first page, and then marks the channel's pushes as read. LoadMoreCommand appends
 * further pages, each skipping the messages already loaded, until the server's total count is
 * reached.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Notifications;
using Galralio.Core.Models.Dto.Notifications;
using Galralio.Core.Models.RestRequests.Notification;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Home
{
    /// <summary>
    /// Messages of one notification channel, loaded page by page; the channel's messages are
    /// marked read once shown.
    /// </summary>
    public class NotificationsDetailPageViewModel : BasePageViewModel<NavigationParameter<NotificationChannelDto>>
    {
        /// <summary>
        /// This is the number of messages asked for in each request.
        /// </summary>
        private const int PageSize = 20;
        private readonly INotificationsManager _notificationsManager;
        private NotificationChannelDto _channel;
        /// <summary>
        /// The server reports this total with each page; it stays 0 until the first page arrives.
        /// </summary>
        private int _totalCount;

        public NotificationsDetailPageViewModel(INotificationsManager notificationsManager)
        {
            _notificationsManager = notificationsManager;
            LoadMoreCommand = this.CreateCommandFromTask(LoadMoreAsync, useIsBusyWrapper: false);
        }

        [Reactive] public string Title { get; private set; }

        public ObservableCollection<PushNoticeDto> Items { get; } = new();

        public ReactiveCommand<Unit, Unit> LoadMoreCommand { get; }

        public override void Prepare(NavigationParameter<NotificationChannelDto> parameter)
        {
            _channel = parameter?.Data;
            Title = _channel?.Title;
        }

        public override async Task InitializeAsync()
        {
            await base.InitializeAsync();
            Items.Clear();
            await LoadMoreAsync();
            if (_channel != null)
                await _notificationsManager.ReadPushesAsync((int)_channel.Channel, CancellationToken);
        }

        private async Task LoadMoreAsync()
        {
            // An empty list always requests, so the first page loads. Example: with a total of 45,
            // pages of 20, 20 and 5 arrive, and then 45 >= 45 stops further requests.
            if (_channel == null || (Items.Count > 0 && Items.Count >= _totalCount))
                return;

            var page = await _notificationsManager.GetChannelAsync(new ChannelMessagesRequest
            {
                Skip = Items.Count,
                Take = PageSize,
                WithCount = true,
                Filter = new MessageFilter { ChannelId = _channel.Channel }
            }, CancellationToken);

            // A failed or empty response leaves both the list and the total unchanged.
            if (page?.Items == null)
                return;

            _totalCount = page.TotalCount;
            foreach (var item in page.Items)
                Items.Add(item);
        }
    }
}
