/*
 * Filters in-app communication models and stores the usable ones in settings, and sends view and
 * close requests through a lazily resolved manager. Save looks only at the first 100 items. It
 * keeps an item only when all of these hold: it is enabled, its show rule type is defined, it has
 * no price info or purchases are enabled, it has images or is one of three listed types, and the
 * current app version lies between its min and max. The kept items warm the image cache, then are
 * written to settings both as a full list and as a BlockPage lookup keyed by target. Exceptions in
 * Save are logged, not thrown.
 */
using System;
using System.Linq;
using Serilog;
using Galralio.Core.Common;
using Galralio.Core.Common.Logger;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.InAppCommunications;
using Galralio.Core.Models.RestResponses.InAppCommunication;
using Galralio.Core.Services.Platform;
using Galralio.Core.Services.Settings;

namespace Galralio.Core.Services.InAppCommunications
{
    public class InAppCommunicationsService : IInAppCommunicationsService
    {
        private readonly IPlatformImageCache _imageCache;
        private readonly ILogger _logger;
        private readonly ISettingsService _settingsService;

        /// <summary>
        /// Resolved from the container on first use rather than at construction; the
        /// null-conditional calls below skip the request if resolution returns null.
        /// </summary>
        private readonly Lazy<IInAppCommunicationsManager> _inAppCommunicationsManager = new(() => BaseCompositionRoot.Container.Resolve<IInAppCommunicationsManager>());

        public InAppCommunicationsService(ISettingsService settingsService, IPlatformImageCache imageCache)
        {
            _settingsService = settingsService;
            _imageCache = imageCache;
            _logger = this.Logger();
        }

        public void SetViewed(InAppCommunicationModel inAppCommunication, bool isClose = false)
        {
            // Closing always sends a close request, even for an item already viewed, and leaves
            // ViewedTime untouched.
            if (isClose)
            {
                _inAppCommunicationsManager.Value?.CloseAsync(inAppCommunication.Id).FireAndForget();
            }
            else
            {
                // ViewedTime works as a guard, so a view request is sent once per model instance;
                // it is set before the request fires, so a later call never resends.
                if (!inAppCommunication.ViewedTime.HasValue)
                {
                    inAppCommunication.ViewedTime = DateTime.Now;
                    _inAppCommunicationsManager.Value?.ViewAsync(inAppCommunication.Id).FireAndForget();
                }
            }
        }

        public void Save(InAppCommunicationModel[] inAppCommunications)
        {
            try
            {
                // A null array or an unparsable current app version returns early, so the settings
                // keep whatever was stored before.
                if (inAppCommunications is null
                    || !HProvider.Shared.AppVersion.TryParseVersion(out var currentVersion))
                {
                    return;
                }

                var filteredByAppVersion = inAppCommunications.Take(100);
                // Show rule types are matched against the values defined in the enum, so any value
                // outside it drops the item.
                var availableTypes = Extensions.EnumExtensions.EnumerateValues<InAppCommunicationShowRuleType>().ToHashSet();
                var purchaseEnable = _settingsService.UserInfo.IsPurchaseEnable();

                var result = filteredByAppVersion.Where(a =>
                {
                    if (a.Enabled && availableTypes.Contains(a.ShowRuleType) && ((!a.HasPriceInfo) || purchaseEnable))
                    {
                        if (a.Images.IsNotNullOrEmpty()
                            || a.Type is InAppCommunicationType.InAppCommunication or InAppCommunicationType.StoreReview or InAppCommunicationType.LantaRo)
                        {
                            if (a.MinAppVersion.TryParseVersion(out var minAppVersion))
                            {
                                // Both bounds are inclusive, and a missing or unparsable max drops
                                // the item. Example with current 5.2: min 5.0 and max 6.0 keeps
                                // the item, while min 5.0 and max 5.1 drops it.
                                if (currentVersion >= minAppVersion && a.MaxAppVersion.TryParseVersion(out var maxAppVersion))
                                {
                                    return currentVersion <= maxAppVersion;
                                }
                            }
                        }
                    }

                    return false;
                }).ToArray();
                
                // Gathers every image URL plus the thumbnail of each kept item, removes duplicates
                // and preheats at most 100 of them.
                _imageCache.Preheating(result
                    .SelectMany(a => (a.Images?.Select(b => b?.Url) ?? Enumerable.Empty<string>()).Append(a.Thumbnail)).Distinct().Take(100));
                
                _settingsService.InAppCommunicationsData = result;

                // DistinctBy keeps the first BlockPage item for each ShowRuleTarget, so
                // ToDictionary cannot throw on duplicate targets.
                _settingsService.BlockedInAppCommunications = result.Where(a => a.ShowRuleType == InAppCommunicationShowRuleType.BlockPage)
                    .DistinctBy(a => a.ShowRuleTarget)
                    .ToDictionary(a => a.ShowRuleTarget);
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }
    }
}
