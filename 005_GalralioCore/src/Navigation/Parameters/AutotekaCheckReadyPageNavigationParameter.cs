/*
 * Immutable navigation parameter pairing an Autoteka history item DTO with a flag for whether
 * navigation started from pre-check; both are fixed at construction.
 */
using Galralio.Core.Models.Dto.Check;

namespace Galralio.Core.Navigation.Parameters;

public class AutotekaCheckReadyPageNavigationParameter : INavigationParameter
{
    public AutotekaCheckReadyPageNavigationParameter(AutotekaHistoryItemDto historyItemDto, bool fromPreCheck)
    {
        HistoryItemDto = historyItemDto;
        FromPreCheck = fromPreCheck;
    }
    
    public AutotekaHistoryItemDto HistoryItemDto { get; }
    
    public bool FromPreCheck { get; }
}
