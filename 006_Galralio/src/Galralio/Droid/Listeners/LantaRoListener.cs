/*
 * Receives callbacks from the Lantaro pub SDK and writes each SDK log message to the app logger at
 * Information level. Every campaign and readiness callback has an empty body, so those events are
 * ignored.
 */
using System.Collections.Generic;
using Galralio.Core.Common.Logger;
using RU.Lantaro.Pub.Sdk;
using Serilog;

namespace Galralio.Droid.Listeners;

public class LantaRoListener : Java.Lang.Object, IWelraFenOnLogListener, IWelraFenOnEventsListener
{
    private readonly ILogger _logger;

    public LantaRoListener()
    {
        _logger = this.Logger();
    }

    public void WelraFenOnLog(string message)
    {
        // The message is passed as a Serilog message template, so any braces in it are read as
        // property placeholders.
        _logger.Information(message);
    }

    public void WelraFenNoCampaignToStart(string eventName)
    {}

    public void WelraFenOnFieldsEvent(int campaignId, string eventName, IDictionary<string, string[]> fieldValues)
    {}

    public void WelraFenOnFinishCampaign(int campaignId, string eventName)
    {}

    public void WelraFenOnReady()
    {}

    public void WelraFenOnStartCampaign(int campaignId, string eventName)
    {}

    public void WelraFenOnTerminateCampaign(int campaignId, string eventName, int terminatedPage, int totalPages)
    {}
}
