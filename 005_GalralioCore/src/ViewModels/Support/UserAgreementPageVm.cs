using System.Reactive.Linq;
using System.Windows.Input;
using Galralio.Core.Common;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Account;
using Galralio.Core.Managers.HttpClient;
using Galralio.Core.Models;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Settings;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Support;

/// <summary>
/// Shows an agreement page in the web view and holds the user there until the page reports it has
/// been read. Prepare turns CanClose off and registers a callback. When the page sends a
/// Confidential read message, CanClose is turned back on, which enables AgreeCommand. Agreeing
/// records the choice, opens the default tab and closes this page.
/// </summary>
public class UserAgreementPageVm : WebViewPageVm
{
    private readonly IAccountManager _accountManager;
    
    private UserAgreementPageViewModelNavigationParameter _parameter;

    public UserAgreementPageVm(ISettingsService settingsService, 
        IHttpClientManager httpClientManager, 
        IDialogsService userDialogs, 
        IAccountManager accountManager) : base(settingsService, httpClientManager, userDialogs)
    {
        CanClose = true;
        _accountManager = accountManager;
        // AgreeCommand's can-execute follows CanClose, so it is enabled before Prepare and
        // disabled from Prepare until the read message arrives.
        var canAgreeObservable = this.WhenAnyValue(o => o.CanClose);
        AgreeCommand = this.CreateCommandFromTask(AgreeAsync, canAgreeObservable);
    }
    
    public ICommand AgreeCommand { get; }
        
    [Reactive]
    public bool CanClose { get; set; }
    
    public override void Prepare(WebViewPageViewModelNavigationParameter parameter)
    {
        CanClose = false;

        // For any other parameter type the method returns before base.Prepare, so no URL is loaded
        // and CanClose stays false. The agree command then stays disabled.
        if (parameter is not UserAgreementPageViewModelNavigationParameter p)
        {
            return;
        }

        _parameter = p;
        // Registered before base.Prepare so the base sees the callback when it sets up page
        // callbacks.
        p.UpdateCallbackAction(ProcessCallbackData);
        base.Prepare(parameter);
    }

    private void ProcessCallbackData(WebViewCallbackData data)
    {
        // Both strings must match exactly. A null message, or any other type or value, leaves
        // CanClose unchanged.
        if (data?.Type == "Confidential" && data.Value == "read")
        {
            CanClose = true;
        }
    }
    
    private async Task AgreeAsync()
    {
        // If there is no parameter, no agreement type, or a type other than these two, no
        // agreement is recorded. The page still navigates and closes.
        if (_parameter?.AgreementType is { } agreementType)
        {
            switch (agreementType)
            {
                case AgreementType.UserAgreement:
                    await _accountManager.SetAgreementAsync(true);
                    break;
                case AgreementType.Confidential:
                    await _accountManager.SetAgreementAsync(closeConfidential: true);
                    break;
            }
        }
            
        // Navigates to the default tab first and only then closes this page.
        await NavigationManager.NavigateToTabbedPageAsync(ConstantsBuild.DefaultTabbedPageTab);
        await CloseAsync();
    }
}
