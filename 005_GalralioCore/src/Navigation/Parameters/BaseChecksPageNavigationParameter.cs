/*
 * Wraps the Autoteka start page DTO as a navigation parameter; the constructor sets it, but it
 * stays publicly settable.
 */
using Galralio.Core.Models.Dto.Check;

namespace Galralio.Core.Navigation.Parameters;

public class BaseChecksPageNavigationParameter : INavigationParameter
{
    public BaseChecksPageNavigationParameter(AutotekaStartPageDto autotekaStartPageDto)
    {
        AutotekaStartPageDto = autotekaStartPageDto;
    }
    
    public AutotekaStartPageDto AutotekaStartPageDto { get; set; }
}
