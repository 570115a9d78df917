using Galralio.Core.Enums;

namespace Galralio.Core.Models.RestResponses.Account
{
    /// <summary>
    /// Table display settings for a user. There are toggles for percent difference, sound,
    /// actual-only and duplicate filtering, plus optional notification, sort, period and feed-view
    /// choices that stay null when unset.
    /// </summary>
    public class TableUserModel
    {
        public bool DiffPercent { get; set; }
        public bool EnableSound { get; set; }
        public bool OnlyActual { get; set; }
        public bool IgnoreDublicates { get; set; }
        public AdvertPushNotificationType? OpenNotifyIn { get; set; }
        public SearchSortType? SearchSort { get; set; }
        public SearchPeriodType? SearchPeriod { get; set; }
        public SearchViewFeed? ViewSearchFeed { get; set; }
    }
}
