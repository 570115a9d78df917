/*
 * Overlay offering three actions on saved searches: configure notifications, change regions or
 * delete. UpdateData stores the opener's callback, and it must be called before any command runs.
 * Each command sends a clickstream event keyed by the action, starts the callback with that action
 * without awaiting it and hides the overlay.
 */
using System;
using System.Reactive;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Reactive;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.Search.MySearches;

public class SelectActionWithMySearchesPageViewModel : BaseOverlayVm<Func<ActionTypeWithMySearch, Task>, Unit>
{
    /// <summary>
    /// Callback from the opener that receives the chosen ActionTypeWithMySearch.
    /// </summary>
    private Func<ActionTypeWithMySearch, Task> _parameter;

    public SelectActionWithMySearchesPageViewModel()
    {
        ConfigureNotificationsCommand = DebounceReactiveCommand.CreateFromTask(ConfigureNotificationsAsync);
        ChangeRegionCommand = DebounceReactiveCommand.CreateFromTask(ChangeRegionAsync);
        DeleteSelectedCommand = DebounceReactiveCommand.CreateFromTask(DeleteSelectedAsync);
    }

    public ICommand ConfigureNotificationsCommand { get; }

    public ICommand ChangeRegionCommand { get; }

    public ICommand DeleteSelectedCommand { get; }

    public override void UpdateData(Func<ActionTypeWithMySearch, Task> parameter)
    {
        _parameter = parameter;
    }

    private Task DeleteSelectedAsync()
    {
        return DoActionAsync(ActionTypeWithMySearch.DeleteSearches);
    }

    private Task ChangeRegionAsync()
    {
        return DoActionAsync(ActionTypeWithMySearch.ChangeRegions);
    }

    private Task ConfigureNotificationsAsync()
    {
        return DoActionAsync(ActionTypeWithMySearch.ConfigureNotifications);
    }

    private Task DoActionAsync(ActionTypeWithMySearch action)
    {
        ClickstreamProvider.Instance.Send(new Dorvira.Clickstream.Generated.Events.LorvitraMySearchesActionsSelectV1(GetAnalyticsKey(action)));
        // The callback is started but not awaited, so the overlay begins hiding at once instead of
        // waiting for the action to complete.
        _parameter.InvokeSafe(action).FireAndForget();
        return HideAsync();
    }

    private string GetAnalyticsKey(ActionTypeWithMySearch action)
    {
        // Any value outside these three maps to an empty key.
        return action switch
        {
            ActionTypeWithMySearch.ChangeRegions => "region",
            ActionTypeWithMySearch.ConfigureNotifications => "notification",
            ActionTypeWithMySearch.DeleteSearches => "delete",
            _ => string.Empty
        };
    }
}
