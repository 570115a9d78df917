/*
 * Holds a request string and the moment it was made, with its offset.
 */
using System;

namespace Galralio.Core.Models
{
    public class AutotekaRequestDto
    {
        public string Request { get; set; }
        public DateTimeOffset RequestedAtUtc { get; set; }
    }
}
