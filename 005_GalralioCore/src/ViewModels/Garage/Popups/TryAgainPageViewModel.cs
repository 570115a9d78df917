/*
 * Shows a popup with a problem title and message. Its Try again command sends a clickstream event
 * tagged with the analytic key passed to UpdateData, sets the result to true and hides the popup.
 */
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Results;
using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.Garage.Popups;

public class TryAgainPageViewModel : BaseOverlayVm<(string Title, string Message, string AnalyticKey), NavigationResult<bool>>
{
    /// <summary>
    /// Set by UpdateData and sent with the try-again event.
    /// </summary>
    private string _analyticKey;
    public TryAgainPageViewModel()
    {
        TryAgainCommand = this.CreateCommandFromTask(() =>
        {
            ClickstreamProvider.Instance.Send(new LorvitraGoalTryAgainV0(_analyticKey));
            // Only the Try again command sets true here, which lets the caller tell a retry
            // request from other ways of closing.
            SetResult(new NavigationResult<bool>(true));
            return HideAsync();
        } );
    }

    public ICommand TryAgainCommand { get; }

    public string? ProblemTitle { get; set; }

    public string ProblemMessage { get; set; }

    public override void UpdateData((string Title, string Message, string AnalyticKey) parameter)
    {
        ProblemTitle = parameter.Title;
        ProblemMessage = parameter.Message;
        _analyticKey = parameter.AnalyticKey;
    }
}
