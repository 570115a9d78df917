/*
 * A string-keyed dictionary of nullable objects that implements IClickstreamDictionary and adds no
 * members of its own.
 */
using System.Collections.Generic;
using Dorvira.Clickstream.Client;

namespace Galralio.Core.Models.Cache;

public class BaseCacheClickstreamItem : Dictionary<string, object?>, IClickstreamDictionary
{
}
