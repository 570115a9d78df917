/*
 * Shows the lite eco offer landing page in the shared web view. Both Prepare overloads ignore
 * their argument, prepare the base with fixed landing parameters and then send a landing-open
 * clickstream event. A page message carrying the tariffs value sends an action event and opens the
 * tariffs page. Navigation rules send other links to the launcher and reset to the initial URL on
 * back navigation.
 */
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Enums;
using Galralio.Core.Managers.HttpClient;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Support;

namespace Galralio.Core.ViewModels.Tariffs.EcoOffer;

public class LiteEcoOfferLandingsPageViewModel : WebViewPageVm
{
    /// <summary>
    /// The callback value the landing sends for its tariffs button. It is compared
    /// case-sensitively.
    /// </summary>
    private const string TariffButton = "tariffs";

    public LiteEcoOfferLandingsPageViewModel(ISettingsService settingsService, 
        IHttpClientManager httpClientManager, 
        IDialogsService userDialogs) 
    : base(settingsService, httpClientManager, userDialogs)
    {
    }
    
    public override void Prepare(UriNavigationParameter param)
    {
        base.Prepare(GetParams());
        // Sent after base.Prepare, so the event follows setup of the page state.
        ClickstreamProvider.Instance.Send(new LorvitraEcoGalralioLandingOpenV0());
    }
    
    public override void Prepare(WebViewPageViewModelNavigationParameter parameter)
    {
        base.Prepare(GetParams());
        ClickstreamProvider.Instance.Send(new LorvitraEcoGalralioLandingOpenV0());
    }
    
    private WebViewPageViewModelNavigationParameter GetParams()
    {
        // Messages with any other value are ignored. The message type is not checked.
        var callAction = new Action<WebViewCallbackData>(d =>
        {
           if (d.Value == TariffButton)
           {
               ClickstreamProvider.Instance.Send(new LorvitraEcoGalralioLandingActionV0("tariffs_show"));
               NavigationManager.ShowTariffsPageAsync();
           } 
        });
        
        // The first rule opens any URL that is not the initial landing link in the launcher. The
        // second, with no URL given, resets to the initial URL when navigating back.
        var targetActions = new []
        {
            new WebViewTargetUrlAction(url: "https://m.landings-host.example/landings/lite-offer",
                condition: WebViewTargetUrlCondition.NotEqualInitialLink,
                actionType: WebViewTargetUrlActionType.LauncherOpen,
                navigationTypes: default(WebViewNavigationType)),
            
            new WebViewTargetUrlAction(condition: WebViewTargetUrlCondition.Contains,
                actionType: WebViewTargetUrlActionType.ResetToInitialUrl,
                navigationTypes: WebViewNavigationType.OnBackNavigating)
        };

        // An empty title. The remaining positional arguments fill the parameter's options in
        // constructor order, and the callback comes last.
        return new WebViewPageViewModelNavigationParameter(string.Empty,
            "https://m.landings-host.example/landings/lite-offer",
            false,
            false,
            false,
            null,
            targetActions,
            true,
            false,
            callAction);
    }
}
