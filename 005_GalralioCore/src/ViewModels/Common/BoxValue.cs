/*
 * Wraps an arbitrary object and defines ordering and equality operators that compare the wrapped
 * values only when both are int, both double or both string. Strings are ordered by length rather
 * than content. When the types differ, < and > give false and == compares the boxed object
 * references. <=, >= and != are built from the three core operators.
 */
using System.Runtime.CompilerServices;

namespace Galralio.Core.ViewModels.Common;

public class BoxValue
{
    public object Value { get; set; }

    public static bool operator <(BoxValue a, BoxValue b)
    {
        if (a is null && b is not null || a is not null && b is null || a is null && b is null)
        {
            return true;
        }

        if (a?.Value is int valueA1 && b?.Value is int valueA2)
        {
            return valueA1 < valueA2;
        }

        if (a?.Value is double valueB1 && b?.Value is double valueB2)
        {
            return valueB1 < valueB2;
        }

        // Strings compare only by length: "abc" < "de" is false because 3 < 2 fails, and "ab" ==
        // "cd" is true because both are 2 long.
        if (a?.Value is string valueC1 && b?.Value is string valueC2)
        {
            return valueC1.Length < valueC2.Length;
        }

        return false;
    }

    public static bool operator >(BoxValue a, BoxValue b)
    {
        if (a is null && b is not null || a is not null && b is null || a is null && b is null)
        {
            return false;
        }


        if (a?.Value is int valueA1 && b?.Value is int valueA2)
        {
            return valueA1 > valueA2;
        }

        if (a?.Value is double valueB1 && b?.Value is double valueB2)
        {
            return valueB1 > valueB2;
        }

        if (a?.Value is string valueC1 && b?.Value is string valueC2)
        {
            return valueC1.Length > valueC2.Length;
        }

        return false;
    }

    public static bool operator ==(BoxValue a, BoxValue b)
    {
        if (a?.Value is int valueA1 && b?.Value is int valueA2)
        {
            return valueA1 == valueA2;
        }

        if (a?.Value is double valueB1 && b?.Value is double valueB2)
        {
            return valueB1 == valueB2;
        }

        if (a?.Value is string valueC1 && b?.Value is string valueC2)
        {
            return valueC1.Length == valueC2.Length;
        }
        
        // Reached for mixed or other types, for example int 1 against double 1.0. This compares
        // object references, so two separately boxed values are unequal even when they look equal.
        return a?.Value == b?.Value;
    }

    public static bool operator !=(BoxValue a, BoxValue b)
    {
        return !(a == b);
    }


    public static bool operator <=(BoxValue a, BoxValue b)
    {
        // For an int and a double both == and < give false, so <= is false as well.
        return a == b || a < b;
    }

    public static bool operator >=(BoxValue a, BoxValue b)
    {
        return a > b || a == b;
    }
}
