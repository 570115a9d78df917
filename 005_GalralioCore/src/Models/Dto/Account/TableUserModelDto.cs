/*
 * The user's search-table settings. AccountMapper converts them in both directions, mapping
 * IgnoreDuplicate and OpenAdvertPushNotificationIn to the model's IgnoreDublicates and
 * OpenNotifyIn.
 */
using Galralio.Core.Enums;

namespace Galralio.Core.Models.Dto.Account
{
    public class TableUserModelDto
    {
        public bool DiffPercent { get; set; }

        public bool EnableSound { get; set; }

        public bool OnlyActual { get; set; }

        public bool IgnoreDuplicate { get; set; }

        public AdvertPushNotificationType? OpenAdvertPushNotificationIn { get; set; }

        public SearchSortType? SearchSort { get; set; }

        public SearchPeriodType? SearchPeriod { get; set; }

        public SearchViewFeed? ViewSearchFeed { get; set; }
    }
}
