/*
 * Forwards campaign start and stop calls, and property values, to the SDK singleton.
 */
using System.Collections.Generic;
using RU.Lantaro.Pub.Sdk;
using Galralio.Core.Extensions;
using Galralio.Core.Services.Platform;
using Xamarin.Forms.Internals;

namespace Galralio.Droid.Services;

[Android.Runtime.Preserve(AllMembers = true)]
public class LantaRoService : ILantaRoService
{
    public void StartCampaign(string eventName)
    {
        LantaRo.Instance.Sdk.StartCampaign(eventName);
    }

    public void StopCampaign()
    {
        LantaRo.Instance.Sdk.StopCampaign();
    }

    public void SetProperties(IDictionary<string, object> properties)
    {
        if (properties.IsNullOrEmpty())
        {
            return;
        }

        foreach (var pair in properties)
        {
            // Each value is passed as its ToString text, and a null value as null; a null or empty
            // dictionary is ignored above.
            LantaRo.Instance.Sdk.Properties.TryAdd(pair.Key, pair.Value?.ToString());
        }
    }
}
