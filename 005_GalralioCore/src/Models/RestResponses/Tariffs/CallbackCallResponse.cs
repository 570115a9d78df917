/*
 * Callback answer with an enabled flag, a title, a message, and flags for trial activation and an
 * existing application.
 */
namespace Galralio.Core.Models.RestResponses.Tariffs
{
    public class CallbackCallResponse
    {
        /// <summary>
        /// The only constructor takes every value, so there is no parameterless way to build one.
        /// </summary>
        public CallbackCallResponse(bool enabled, string title, string message, bool trialActivated, bool hasApplication)
        {
            Enabled = enabled;
            Title = title;
            Message = message;
            TrialActivated = trialActivated;
            HasApplication = hasApplication;
        }

        public bool Enabled { get; set; }

        public string Title { get; set; }

        public string Message { get; set; }

        public bool TrialActivated { get; set; }

        public bool HasApplication { get; set; }
    }
}
