/*
 * Holds fields shared by events, keyed by their wire names, for
 * BaseClickstreamEvent.ApplyEnvironmentFields to copy into each event.
 */
using System.Collections.Generic;
using Dorvira.Clickstream.Client;

namespace Dorvira.Clickstream.Generated
{
    public class EnvironmentFields : Dictionary<string, object>, IClickstreamDictionary
    {
        /// <summary>
        /// Every key is written even when its argument is null, so applying these fields replaces
        /// any value an event already holds under the same key with null.
        /// </summary>
        public EnvironmentFields(string appVersion, bool isTest, string osVersion, string platformName, bool? access = null, long? app = null, double? cdtm = null, string deviceId = null, string deviceName = null, long? eventCounter = null, long? galralioUserId = null, long? locationId = null, long? subsTariffId = null, string u = null, long? userType = null)
        {
            // The first four values are required constructor arguments; every later one defaults
            // to null.
            this["app_version"] = appVersion;
            this["is_test"] = isTest;
            this["os_version"] = osVersion;
            this["platform_name"] = platformName;
            this["access"] = access;
            this["app"] = app;
            this["cdtm"] = cdtm;
            this["device_id"] = deviceId;
            this["device_name"] = deviceName;
            this["event_counter"] = eventCounter;
            this["galralio_user_id"] = galralioUserId;
            this["location_id"] = locationId;
            this["subs_tariff_id"] = subsTariffId;
            this["u"] = u;
            this["userType"] = userType;
        }
    }
}
