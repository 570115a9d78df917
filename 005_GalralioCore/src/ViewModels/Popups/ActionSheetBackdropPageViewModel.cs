/*
 * Shows a list of ActionItem choices in an overlay and returns the one the user picks. UpdateData
 * stores the navigation parameter and rebuilds Actions from its action list. Each entry is wrapped
 * in a selectable item labelled with the action's Name, and its callback records that ActionItem
 * as the overlay result and then hides the overlay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Galralio.Core.Common.Utils;
using Galralio.Core.Extensions;
using Galralio.Core.Models;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;

namespace Galralio.Core.ViewModels.Popups
{
    public class ActionSheetBackdropPageViewModel : BaseOverlayVm<ActionSheetBackdropPageNavigationParameter, ActionItem>
    {
        ActionSheetBackdropPageNavigationParameter _parameter = new();

        public MvxObservableCollection<SelectableItemVm<ActionItem>> Actions { get; } = new();

        public override void UpdateData(ActionSheetBackdropPageNavigationParameter parameter)
        {
            // A null parameter throws; FillActions reads the stored parameter, so it must be
            // assigned first.
            _parameter = parameter ?? throw new ArgumentNullException(nameof(parameter));
            FillActions();
        }

        private IEnumerable<SelectableItemVm<ActionItem>> ProduceActions(IEnumerable<ActionItem> actions)
        {
            // The Select is lazy, so the selectable items are created when ReplaceWith enumerates
            // the sequence.
            return actions
                .Select(action => new SelectableItemVm<ActionItem>(action, action.Name, SelectActionAsync,
                    canDeselect: true));
        }

        private void FillActions()
        {
            var parameterActions = _parameter.Actions;
            // Without an action list, the current Actions are left as they were, not cleared.
            if (parameterActions is null)
                return;

            var selectableActions = ProduceActions(parameterActions);
            Actions.ReplaceWith(selectableActions);
        }

        private async Task SelectActionAsync(SelectableItemVm<ActionItem> item)
        {
            // The result is set before the overlay is hidden.
            SetResult(item.Item);
            await HideAsync();
        }
    }
}
