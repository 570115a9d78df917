/*
 * Firebase client configuration sent by the API: project, app, sender and client ids, API key,
 * bundle id, storage bucket and database URL.
 */
namespace Galralio.Core.Models.RestResponses.Mobile
{
    public class GetFirebaseSettingsDto
    {
        /// <summary>
        /// UseAlternative is a plain flag, false when absent.
        /// </summary>
        public bool UseAlternative { get; set; }

        public string GoogleAppId { get; set; }

        public string GcmSenderId { get; set; }

        public string ClientId { get; set; }

        public string AndroidClientId { get; set; }

        public string ApiKey { get; set; }

        public string BundleId { get; set; }

        public string ProjectId { get; set; }

        public string StorageBucket { get; set; }

        public string DatabaseUrl { get; set; }
    }
}
