/*
 * Declares an analytics contract made up of a nullable id, two event-tracking calls and session
 * callback parameters.
 */
namespace Galralio.Core.Analytics.Interfaces
{
    public interface IAdjustAnalyticsService
    {
        string? AdjustId { get; }
        void TrackGalralioEnter();
        void TrackRegistrationCompleted();
        void AddSessionCallbackParameter(string name, string value);
    }
}
