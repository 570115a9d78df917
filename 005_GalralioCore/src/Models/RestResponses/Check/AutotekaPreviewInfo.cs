/*
 * Preview record of a check, holding the preview id, registration number, status, date, VIN and
 * car data.
 */
using System;
using Galralio.Core.Models.RestRequests;
using System.Text.Json.Serialization;
using Galralio.Core.Extensions;

namespace Galralio.Core.Models.RestResponses.Check
{
    /// <summary>
    /// Краткая информация о типе проверки
    /// </summary>
    public class AutotekaPreviewInfo
    {
        public int PreviewId { get; set; }

        public string RegNumber { get; set; }

        public string Status { get; set; }
        
        /// <summary>
        /// Carried in JSON under the name Date rather than DateInMoscowTime; it is null when no
        /// date is set.
        /// </summary>
        [JsonPropertyName("Date")]
        public DateTime? DateInMoscowTime { get; set; }

        public string Vin { get; set; }

        public AutotekaCarPreviewData Data { get; set; }
    }
}
