/*
 * Exception raised when an event's required keys are absent or null.
 */
using System;

namespace Dorvira.Clickstream.Generated
{
    public class ClickstreamValidationException : Exception
    {
        public ClickstreamValidationException(string message) : base(message)
        {
        }
    }
}
