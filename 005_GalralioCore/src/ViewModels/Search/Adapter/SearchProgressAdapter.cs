/*
 * Forwards GetCars progress reports to the search result page view model, and can reset itself to
 * a starting state.
 */
using Galralio.Core.Enums;
using Galralio.Core.Resources;
using Galralio.Core.Services.SignalR;

namespace Galralio.Core.ViewModels.Search.Adapter;

/// <summary>
/// Статус прогресса загрузки для страницы поиска.
/// </summary>
public class SearchProgressAdapter : ProgressListener
{
    public SearchProgressAdapter(SearchResultPageViewModel searchResultPageViewModel) : base(ProgressInfoKind.GetCars)
    {
        SearchResultPageViewModel = searchResultPageViewModel;
    }

    public SearchResultPageViewModel SearchResultPageViewModel { get; }

    public override void OnProgress(int? progress, string message)
    {
        SearchResultPageViewModel.OnProgress(progress, message);
    }
    
    /// <summary>
    /// Clears the inherited Id and reports a null progress with the loading-newest-ads text, so the
    /// page shows that message without a numeric value.
    /// </summary>
    public void Reset()
    {
        Id = string.Empty;
        OnProgress(null, ResourceStrings.LoadingMostNewAds);
    }
}
