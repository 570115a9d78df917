/*
 * Filter that takes restrictions from a FilterRestrictionsDto and reports whether it is valid.
 */
using Galralio.Core.Models.RestResponses.PromoCodes;

namespace Galralio.Core.ViewModels.Common.Filters
{
    public interface IFilterRestricted
    {
        void Restrict(FilterRestrictionsDto restrictions);

        bool CheckValid();
    }
}
