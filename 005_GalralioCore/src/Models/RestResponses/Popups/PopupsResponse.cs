/*
 * Popup definition with show rules, an app version range, onboarding colors, its pages as
 * PopupsImagesResponse items, and the time it was viewed.
 */
using System;

namespace Galralio.Core.Models.RestResponses.Popups
{
    public class PopupsResponse
    {
        public int? Id { get; set; }

        public string Thumbnail { get; set; }

        public string Name { get; set; }

        public int? Priority { get; set; }

        public int? ShowRuleType { get; set; }

        public string ShowRuleTarget { get; set; }

        public int? ShowImageSeconds { get; set; }

        /// <summary>
        /// MinAppVersion and MaxAppVersion are kept as strings, and nothing here parses or compares
        /// them.
        /// </summary>
        public string MinAppVersion { get; set; }

        public string MaxAppVersion { get; set; }

        public string OnboardingBackgroundColor { get; set; }

        public string OnboardingTextColor { get; set; }

        public bool? OnboardingCloseButton { get; set; }

        public int? InApp { get; set; }

        public PopupsImagesResponse[] Images { get; set; }

        public bool? Enabled { get; set; }

        public bool? HasPriceInfo { get; set; }

        public DateTime? ViewedTime { get; set; }
    }
}
