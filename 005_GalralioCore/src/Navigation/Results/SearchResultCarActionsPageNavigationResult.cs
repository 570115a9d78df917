/*
 * Extends the car action result with the search result item the action applies to and a flag,
 * false by default, stating whether a new navigation was already called.
 */
using Galralio.Core.Enums;
using Galralio.Core.ViewModels.Search.Items;

namespace Galralio.Core.Navigation.Results;

public class SearchResultCarActionsPageNavigationResult : CarDetailActionsPageNavigationResult
{
    public SearchResultCarActionsPageNavigationResult(
        SearchCarResultAction selectedAction,
        SearchResultItemViewModel car,
        bool newNavigationIsCalled = false) : base(selectedAction)
    {
        Car = car;
        NewNavigationIsCalled = newNavigationIsCalled;
    }

    public bool NewNavigationIsCalled { get; }

    public SearchResultItemViewModel Car { get; }
}
