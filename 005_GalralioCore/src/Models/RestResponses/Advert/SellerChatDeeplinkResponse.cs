/*
 * Holds the deeplink string that opens a chat with the seller.
 */
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.RestResponses.Advert
{
    public class SellerChatDeeplinkResponse
    {
        public string ChatDeeplink { get; set; }
    }
}
