/*
 * Moves key-value data between .NET dictionaries and Android Bundles. ToBundle keeps common
 * primitive types typed, and ToDictionary reads every non-null bundle value back as a string.
 */
using System.Collections.Generic;
using Android.OS;
using Galralio.Core.Extensions;

namespace Galralio.Droid.Extensions;

public static class DictionaryExtension
{
    public static Bundle ToBundle(this IDictionary<string, object> dictionary)
    {
        var bundle = new Bundle();
        if (dictionary.IsNullOrEmpty())
            return bundle;

        foreach (KeyValuePair<string, object> keyValuePair in dictionary)
        {
            // Only the exact boxed types listed here are stored typed. Other types, such as short
            // or decimal, take the string branch, and a null value is stored as a null string.
            if (keyValuePair.Value is bool boolValue)
                bundle.PutBoolean(keyValuePair.Key, boolValue);
            else if (keyValuePair.Value is int intValue)
                bundle.PutInt(keyValuePair.Key, intValue);
            else if (keyValuePair.Value is double dobuleValue)
                bundle.PutDouble(keyValuePair.Key, dobuleValue);
            else if (keyValuePair.Value is float floatValue)
                bundle.PutFloat(keyValuePair.Key, floatValue);
            else if (keyValuePair.Value is long longValue)
                bundle.PutLong(keyValuePair.Key, longValue);
            else if (keyValuePair.Value is char charValue)
                bundle.PutChar(keyValuePair.Key, charValue);

            else bundle.PutString(keyValuePair.Key, keyValuePair.Value?.ToString());
        }

        return bundle;
    }

    public static Dictionary<string, string> ToDictionary(this Bundle bundle)
    {
        var dictionary = new Dictionary<string, string>();
        if (bundle.IsEmpty)
            return dictionary;

        var keys = bundle.KeySet();
        foreach (string key in keys)
        {
            if (dictionary.ContainsKey(key))
                continue;
            // Keys with a null value are left out, and every other value becomes its ToString
            // text, so typed values written by ToBundle do not come back typed.
            if (bundle.Get(key) == null)
                continue;
            dictionary.Add(key, $"{bundle.Get(key)}");
        }

        return dictionary;
    }
}
