/*
 * Immutable price deviation selection holding absolute and percentage bounds, all nullable, plus a
 * percent-mode flag and an IsAdsWithoutMarket flag.
 */
namespace Galralio.Core.Navigation.Results;

public class SelectPriceDeviationPageViewModelResult: INavigationResult
{
    public SelectPriceDeviationPageViewModelResult(
        int? min,
        int? max,
        bool isPercent,
        int? minPercent,
        int? maxPercent,
        bool isAdsWithoutMarket)
    {
        Min = min;
        Max = max;
        // Absolute and percent bounds are both stored whatever this flag is, so readers choose
        // which pair to use.
        IsPercent = isPercent;
        MinPercent = minPercent;
        MaxPercent = maxPercent;
        IsAdsWithoutMarket = isAdsWithoutMarket;
    }
    
    public int? Min { get; }
    
    public int? Max { get; }
    
    public bool IsPercent { get; }
    
    public int? MinPercent { get; }
    
    public int? MaxPercent { get; }
    
    public bool IsAdsWithoutMarket { get; }
}
