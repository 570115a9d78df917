/*
 * Attribute that puts a path prefix on an interface. The constructor throws ArgumentNullException
 * for a null, empty or whitespace path.
 */
using System;
namespace Galralio.Core.Common.Rest
{
    [AttributeUsage(AttributeTargets.Interface)]
    public class ControllerPathAttribute : Attribute
    {
        public ControllerPathAttribute(string path)
        {
            Path = string.IsNullOrWhiteSpace(path) ? throw new ArgumentNullException(nameof(path)) : path;
        }

        public string Path { get; }
    }
}
