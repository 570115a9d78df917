/*
 * Bundles market request parameters with a demo-only flag, both fixed in the constructor; the
 * parameters object is shared by reference with the caller, so later edits to it are visible on
 * both sides.
 */
using Galralio.Core.Models.Dto.Market;

namespace Galralio.Core.Navigation.Parameters
{
    public class MarketFilterPageNavigationParameter : INavigationParameter
    {
        public MarketFilterPageNavigationParameter(
            GetMarketRequestParametersDto parameters, 
            bool onlyDemoMarket)
        {
            Parameters = parameters;
            OnlyDemoMarket = onlyDemoMarket;
        }

        public GetMarketRequestParametersDto Parameters { get; }
        
        public bool OnlyDemoMarket { get; }
    }
}
