namespace Galralio.Core.Models.RestRequests
{
    /// <summary>
    /// Location sent to the server; Lat and Long are null when not known.
    /// </summary>
    public class LocationRequest
    {
        public string Ip { get; set; }

        /// <summary>
        /// Широта
        /// </summary>
        public double? Lat { get; set; }

        /// <summary>
        /// Долгота
        /// </summary>
        public double? Long { get; set; }

        /// <summary>
        /// TimeZone устройства
        /// </summary>
        public string DeviceTimezone { get; set; }
    }
}
