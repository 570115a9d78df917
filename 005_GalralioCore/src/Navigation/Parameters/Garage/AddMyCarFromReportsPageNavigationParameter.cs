/*
 * Navigation argument carrying checks. Checks starts as an empty array rather than null.
 */
using Galralio.Core.Models.Dto.Check;

namespace Galralio.Core.Navigation.Parameters.Garage
{
    public class AddMyCarFromReportsPageNavigationParameter : INavigationParameter
    {
        public CheckCommonDto[] Checks { get; set; } = new CheckCommonDto[0];
    }
}
