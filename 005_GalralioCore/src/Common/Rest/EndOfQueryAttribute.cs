using System;
using Refit;

namespace Galralio.Core.Common.Rest
{
    /// <summary>
    /// Marks the parameter whose value RestClientHandler appends to the query ("EndOfQueryAttribute"
    /// request property). Refit's PropertyAttribute is sealed, so the value is put there with
    /// [Property(EndOfQueryAttribute.Key)].
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public class EndOfQueryAttribute : Attribute
    {
        /// <summary>
        /// This key must match the one RestClientHandler looks up.
        /// </summary>
        public const string Key = "EndOfQueryAttribute";
    }
}
