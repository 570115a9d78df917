using System;
using Refit;

namespace Galralio.Core.Common.Rest
{
    /// <summary>
    /// Refit copies the parameter value into the request properties under the key given to the base
    /// constructor.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public class EndOfQueryAttribute : PropertyAttribute
    {
        /// <summary>
        /// This key must match the one RestClientHandler looks up.
        /// </summary>
        public EndOfQueryAttribute()
            : base("EndOfQueryAttribute")
        {
        }
    }
}
