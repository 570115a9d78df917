/*
 * Describes one in-app message or story set: display text and colours, priority, show rule, app
 * version bounds, images, viewed time and banner fields. Two properties use JSON keys that differ
 * from their C# names, so renaming those members keeps the wire format but editing the attributes
 * changes it. ToString prints only a subset of the fields.
 */
using System;

using Galralio.Core.Enums;

using System.Text.Json.Serialization;

namespace Galralio.Core.Models.RestResponses.InAppCommunication
{
    /// <summary>
    /// Событие в приложении.
    /// </summary>
    public class InAppCommunicationModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Subname { get; set; }
        public string SubnameTextColor { get; set; }
        public int Priority { get; set; }
        public InAppCommunicationShowRuleType ShowRuleType { get; set; }
        public string ShowRuleTarget { get; set; }
        public int ShowImageSeconds { get; set; }
        /// <summary>
        /// Versions are plain strings; this class does no parsing or comparison of them.
        /// </summary>
        public string MinAppVersion { get; set; }
        public string MaxAppVersion { get; set; }
        public string Thumbnail { get; set; }
        public string OnboardingBackgroundColor { get; set; }
        public string OnboardingTextColor { get; set; }
        public bool? OnboardingCloseButton { get; set; }
        public StoryImageModel[] Images { get; set; }
        public bool HasPriceInfo { get; set; }
        public bool Enabled { get; set; }
        /// <summary>
        /// последнее время просмотра
        /// </summary>
        public DateTime? ViewedTime { get; set; }

        #region Serialize for AppMetrica

        /// <summary>
        /// Serialized under the key InApp, not Type.
        /// </summary>
        [JsonPropertyName("InApp")]
        public InAppCommunicationType Type { get; set; }
        [JsonPropertyName("nameUXF")]
        public string LantaRoCampaign { get; set; }
        public bool? BannerCloseButton { get; set; }
        public int? BannerListingInBigItemPosition { get; set; }
        public int? BannerListingInSmallItemPosition { get; set; }

        #endregion

        /// <summary>
        /// Prints id, name, priority, show rule and target, image seconds, version bounds and the
        /// enabled flag; all other fields are left out.
        /// </summary>
        public override string ToString() =>
            $"{nameof(Id)}: {Id}; {nameof(Name)}: {Name};"
            + $"{nameof(Priority)}: {Priority}; {nameof(ShowRuleType)}: {ShowRuleType};"
            + $"{nameof(ShowRuleTarget)}: {ShowRuleTarget}; {nameof(ShowImageSeconds)}: {ShowImageSeconds}; "
            + $"{nameof(MinAppVersion)}: {MinAppVersion}; {nameof(MaxAppVersion)}: {MaxAppVersion}; "
            + $"{nameof(Enabled)}: {Enabled};";
    }


}
