using System;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Serialization;

namespace Galralio.Core.Common.Cryptography
{
    /// <summary>
    /// Light check sent with sign-in requests: the time of the request and a SHA-256 hash of the
    /// phone and that time, so the server can tell the request was made for this phone just now.
    /// </summary>
    public class EasySecurity
    {
        private EasySecurity(long timestamp, string hash)
        {
            Timestamp = timestamp;
            Hash = hash;
        }

        [JsonPropertyName("timestamp")]
        public long Timestamp { get; }

        [JsonPropertyName("hash")]
        public string Hash { get; }

        public static EasySecurity Create(string phone)
        {
            var timestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            var bytes = SHA256.HashData(Encoding.UTF8.GetBytes($"{phone ?? string.Empty}:{timestamp}"));
            return new EasySecurity(timestamp, Convert.ToHexString(bytes).ToLowerInvariant());
        }
    }
}
