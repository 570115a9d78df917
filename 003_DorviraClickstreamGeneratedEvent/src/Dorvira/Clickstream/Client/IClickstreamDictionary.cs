using System.Collections.Generic;

namespace Dorvira.Clickstream.Client
{
    /// <summary>
    /// A flat key/value map that is sent to the clickstream endpoint as it is.
    /// </summary>
    public interface IClickstreamDictionary : IDictionary<string, object>
    {
    }
}
