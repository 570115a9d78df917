/*
 * Turns one NotificationChannelDto into the display state of a notification channel row, all in
 * the constructor. It copies the text fields and derives badge visibility and text from the count.
 * When there is no last message it supplies a placeholder, and it picks an icon name with icon and
 * background colours by channel. The properties are reactive, so later assignments notify bound
 * views.
 */
using ReactiveUI.Fody.Helpers;
using System;
using System.Drawing;
using Galralio.Core.Common;
using Galralio.Core.Models.Dto.Notifications;
using Galralio.Core.ViewModels.Base.Items;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;

namespace Galralio.Core.ViewModels.Home.Items
{
    public class NotificationItemViewModel : BaseItemViewModel<NotificationChannelDto>
    {
        [Reactive]
        public String Title { get; set; }

        [Reactive]
        public String Description { get; set; }

        [Reactive]
        public DateTime? LastNotificationDate { get; set; }

        [Reactive]
        public String LastNotificationMessage { get; set; }

        [Reactive]
        public String Badge { get; set; }

        [Reactive]
        public Boolean IsBadgeVisible { get; set; }

        [Reactive]
        public String Picture { get; set; }

        [Reactive]
        public Color? PictureColor { get; set; }

        [Reactive]
        public Color? BackgroundColor { get; set; }

        public NotificationItemViewModel(NotificationChannelDto model) : base(model)
        {
            Title = model.Title;
            Description = model.Description;
            LastNotificationDate = model.LastNotificationDate;
            LastNotificationMessage = model.LastNotificationMessage;
            // Any nonzero count shows the badge. Badge text is set only when visible; with a count
            // of 0 it stays null.
            IsBadgeVisible = model.Badge != 0;
            if (IsBadgeVisible)
                Badge = model.Badge.ToBadgeFormat();

            // The fallback applies only to null, not to an empty string. The support chat gets an
            // invitation to write, and every other channel gets a "no notifications yet" text.
            if (LastNotificationMessage == null)
            {
                var message = model.Channel == PushChannel.SupportChat
                    ? "Напишите нам, и мы обязательно вам ответим"
                    : "Вы еще не получали уведомления";
                LastNotificationMessage = message;
            }

            // Each known channel maps to its own icon and colour pair. Unrecognised channels fall
            // to the default: a star icon in blue on the page background.
            switch (model.Channel)
            {
                case PushChannel.Search:
                    BackgroundColor = CoreColors.BgBasePage;
                    Picture = "ic_color_search";
                    PictureColor = CoreColors.TextPrimary;
                    break;
                case PushChannel.Service:
                    BackgroundColor = CoreColors.BgBaseDanger;
                    Picture = "ic_color_bell";
                    PictureColor = CoreColors.TextDanger;
                    break;
                case PushChannel.SupportChat:
                    BackgroundColor = CoreColors.BgBaseSuccess;
                    PictureColor = CoreColors.TextSuccess;
                    Picture = "ic_color_chat";
                    break;
                case PushChannel.OffersAndPromotions:
                    BackgroundColor = CoreColors.BgBaseWarning;
                    PictureColor = CoreColors.TextWarning;
                    Picture = "ic_color_percent";
                    break;
                case PushChannel.Auction:
                    BackgroundColor = CoreColors.BgBaseInfo;
                    PictureColor = CoreColors.TextBlue;
                    Picture = "ic_color_hammer";
                    break;
                default:
                    BackgroundColor = CoreColors.BgBasePage;
                    PictureColor = CoreColors.TextBlue;
                    Picture = "ic_color_star";
                    break;
            }
        }
    }
}
