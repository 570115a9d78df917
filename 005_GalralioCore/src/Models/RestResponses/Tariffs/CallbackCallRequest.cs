/*
 * Callback request body with a phone number and an optional source. Both are set by the
 * constructor and can still be changed afterwards.
 */
using Galralio.Core.Enums;

namespace Galralio.Core.Models.RestResponses.Tariffs
{
    public class CallbackCallRequest
    {
        public CallbackCallRequest(string phone, CallbackCallSource? source)
        {
            Phone = phone;
            Source = source;
        }

        public string Phone { get; set; }

        public CallbackCallSource? Source { get; set; }
    }
}
