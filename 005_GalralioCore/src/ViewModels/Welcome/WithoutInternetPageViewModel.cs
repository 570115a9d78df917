/*
 * Backs the page shown while there is no connection. The constructor turns off the network
 * service's CanShowNetworkIssue flag. InitializeAsync builds the control view model and passes it
 * Reboot as a callback. When Reboot is called, it turns the flag back on, sets a true navigation
 * result and closes the page, in that order, so the flag is back on before the page closes.
 */
using System.Threading.Tasks;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.Network;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Controls;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Welcome;

public class WithoutInternetPageViewModel : BasePageViewModel<INavigationParameter, NavigationResult<bool>>
{
    private readonly INetworkService _networkService;

    public WithoutInternetPageViewModel(INetworkService networkService)
    {
        _networkService = networkService;
        // Set when the view model is created, before InitializeAsync runs.
        _networkService.CanShowNetworkIssue = false;
    }

    public override Task InitializeAsync()
    {
        base.InitializeAsync();

        // The control gets the same network service and calls Reboot through this delegate.
        WithoutInternetViewModel = new WithoutInternetControlViewModel(_networkService, Reboot);

        return Task.CompletedTask;
    }

    [Reactive]
    public WithoutInternetControlViewModel WithoutInternetViewModel { get; set; }

    /// <summary>
    /// No parameter is read, so any INavigationParameter is accepted and ignored.
    /// </summary>
    public override void Prepare(INavigationParameter parameter)
    {
    }

    private async Task Reboot()
    {
        _networkService.CanShowNetworkIssue = true;
        // The result is set before CloseAsync so that it is already in place when the page closes.
        SetResult(new NavigationResult<bool>(true));
        
        await CloseAsync();
    }
}
