namespace Galralio.Core.Models.Dto.Common
{
    /// <summary>
    /// How a URL is compared to a target rule. Values are positional, so adding members in the
    /// middle renumbers the later ones.
    /// </summary>
    public enum WebViewTargetUrlCondition
    {
        //Url не валиден
        NotUrl,
        //Не содержит
        NotContains,
        //Не равняет
        NotEqual,
        //Содержит
        Contains,
        //Не равняется начальному значению
        NotEqualInitialLink,
    }

    /// <summary>
    /// The navigation phase at which a URL rule is checked.
    /// </summary>
    public enum WebViewNavigationType
    {
        OnNavigated,
        OnNavigating,
        // Back navigation happens when clicking back button in WebView android control
        OnBackNavigating
    }

}
