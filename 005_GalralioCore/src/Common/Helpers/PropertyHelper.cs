/*
 * Assigns a value to storage only when it differs under default equality, and reports whether it
 * changed.
 */
using System.Collections.Generic;

namespace Galralio.Core.Common.Helpers
{
    public static class PropertyHelper
    {
        public static bool SetProperty<T>(ref T storage, T value)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;

            storage = value;
            return true;
        }
    }
}
