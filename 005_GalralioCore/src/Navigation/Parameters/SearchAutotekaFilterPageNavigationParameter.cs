/*
 * Holds one settable AutotekaFilterDto, null until assigned.
 */
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto;
using Galralio.Core.Models.RestResponses.Account;

namespace Galralio.Core.Navigation.Parameters
{
    public class SearchAutotekaFilterPageNavigationParameter : INavigationParameter
    {
        public AutotekaFilterDto Filter { get; set; }
    }
}
