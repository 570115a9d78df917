/*
 * Forwards analytics calls to the Adjust SDK's static API. It sends two app events, each under its
 * own fixed event token, adds session callback parameters and exposes the device's Adjust id.
 */
using Com.Adjust.Sdk;
using Galralio.Core.Analytics.Interfaces;

namespace Galralio.Droid.Services
{
    public class AdjustAnalyticsService : IAdjustAnalyticsService
    {
        /// <summary>
        /// Read from the SDK on each access; nothing is cached here.
        /// </summary>
        public string AdjustId => Adjust.Adid;

        public void TrackGalralioEnter()
        {
            var adjustEvent = new AdjustEvent("ncx59g");
            Adjust.TrackEvent(adjustEvent);
        }

        public void TrackRegistrationCompleted()
        {
            var adjustEvent = new AdjustEvent("6qqc9u");
            Adjust.TrackEvent(adjustEvent);
        }

        public void AddSessionCallbackParameter(string name, string value)
        {
            Adjust.AddSessionCallbackParameter(name, value);
        }
    }
}
