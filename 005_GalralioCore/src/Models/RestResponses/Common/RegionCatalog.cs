/*
 * Pairs region and city arrays with a hash; each starts as empty rather than null after
 * construction.
 */
using System;

namespace Galralio.Core.Models.RestResponses.Common;

public class RegionCatalog
{
    public string Hash { get; set; } = string.Empty;
    public RegionItem[] Regions { get; set; } = Array.Empty<RegionItem>();
    public CityItem[] Cities { get; set; } = Array.Empty<CityItem>();
}
