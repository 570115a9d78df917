/*
 * Immutable result carrying the action chosen on a car detail actions page; subclasses add further
 * data.
 */
using Galralio.Core.Enums;

namespace Galralio.Core.Navigation.Results
{
    public class CarDetailActionsPageNavigationResult : INavigationResult
    {
        public CarDetailActionsPageNavigationResult(SearchCarResultAction selectedAction) 
            => SelectedAction = selectedAction;

        public SearchCarResultAction SelectedAction { get; }
    }
}
