using System.Text.Json.Serialization;

namespace Galralio.Core.Models.RestRequests
{
    /// <summary>
    /// A generic request holding an optional bool, int or string value; members left unset stay
    /// null.
    /// </summary>
    public sealed class ValueRequest
    {
        public bool? BoolValue { get; set; }
        
        public int? IntValue { get; set; }
        
        public string Value { get; set; }
    }
}
