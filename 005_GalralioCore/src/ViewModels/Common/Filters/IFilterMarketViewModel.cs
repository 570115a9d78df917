/*
 * Market filter view model that fills a GetMarketRequestParametersDto, fills itself from one
 * asynchronously with cancellation, and compares itself with one.
 */
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Models.Dto.Market;

namespace Galralio.Core.ViewModels.Common.Filters
{
    public interface IFilterMarketViewModel
    {
        void FillTo(GetMarketRequestParametersDto filterModel);

        Task FillFromAsync(GetMarketRequestParametersDto filterModel, CancellationToken cancellationToken = default);

        bool IsFilterTheSame(GetMarketRequestParametersDto filterModel);
    }
}
