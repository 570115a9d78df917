/*
 * Immutable result wrapping the market request parameters produced by the market filter page.
 */
using Galralio.Core.Models.Dto.Market;

namespace Galralio.Core.Navigation.Results;

public class MarketFilterPageNavigationResult : INavigationResult
{
    public MarketFilterPageNavigationResult(GetMarketRequestParametersDto result)
    {
        Result = result;
    }

    public GetMarketRequestParametersDto Result { get; }
}
