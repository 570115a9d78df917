/*
 * The same fill and compare contract as the market filter, but over FilterModelDto, with a
 * cancellable async fill.
 */
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Models.Dto.Search;

namespace Galralio.Core.ViewModels.Common.Filters
{
    public interface IFilterViewModel
    {
        void FillTo(FilterModelDto filterModel);

        Task FillFromAsync(FilterModelDto filterModel, CancellationToken cancellationToken = default);
        
        bool IsFilterTheSame(FilterModelDto filterModel);
    }
}
