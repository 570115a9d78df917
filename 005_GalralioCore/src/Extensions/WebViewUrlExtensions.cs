/*
 * Builds the rule sets that tell a web view what to do as it navigates: close itself, open a link
 * in an external launcher, or reset to an earlier URL. The choice depends on the starting URL.
 * GetPayWebViewTargetUrlActions handles payment pages, and GetWebViewTargetUrlActions picks a
 * branch by substring.
 */
using Galralio.Core.Models.Dto.Common;
using static Galralio.Core.Common.Constants;
using static Galralio.Core.Common.Constants.DeepLinks;

namespace Galralio.Core.Extensions;

public static class WebViewUrlExtensions
{
    /// <summary>
    /// These domain fragments end with '/', so a Contains match needs the slash after the host.
    /// </summary>
    private static readonly string[] AutotekaLauncherDomains = new[] { "dorvira.ru/", "auto.ru/", "drom.ru/", "youla.ru/", "sberauto.com/" };
    private static readonly string AutotekaUrlKey = "autoteka";
    private static readonly string[] ExtendedWarrantyExternalLinks = new[] { "Mobile/ExtendedWarrantyInfo" };
    private static readonly string[] HelpCardExternalLinks = new[] { "Mobile/HelpCardInfo" };
    
    /// <summary>
    /// The fragment starts at "://", so it matches any scheme.
    /// </summary>
    const string Telegram = "://t.me";
    public static WebViewTargetUrlAction[] GetPayWebViewTargetUrlActions(this string url)
    {
        var isCloudPayment = url.Contains("CloudPaymentOrder");

        // The local iterator is lazy. ToArray at the return runs it once.
        IEnumerable<WebViewTargetUrlAction> Actions()
        {
            if (isCloudPayment)
            {
                // While the URL still contains the payment marker the view stays open. It closes
                // when navigation leaves the marker. The navigation type is the enum's zero value.
                yield return new(
                    "CloudPaymentOrder",
                    WebViewTargetUrlCondition.NotContains,
                    WebViewTargetUrlActionType.CloseWebView,
                    new[] { default(WebViewNavigationType) });
            }
            else
            {
                // For non-payment URLs, navigating to the main site host or the mirror host closes
                // the view.
                yield return new(
                    "https://galralio.example/",
                    WebViewTargetUrlCondition.Contains,
                    WebViewTargetUrlActionType.CloseWebView,
                    new[] { WebViewNavigationType.OnNavigating });
                yield return new(
                    $"{MirrorGalralioHost}",
                    WebViewTargetUrlCondition.Contains,
                    WebViewTargetUrlActionType.CloseWebView,
                    new[] { WebViewNavigationType.OnNavigating });
            }
        }

        return Actions().ToArray();
    }

    /// <summary>
    /// Branches are tested in order and the first match wins. For example, a URL containing both
    /// the AutotekaUrlKey and "Mobile/HelpCard" gets only the first set of rules.
    /// </summary>
    public static WebViewTargetUrlAction[] GetWebViewTargetUrlActions(this string url)
    {

        // Only this check ignores case. The later checks use string.Contains, which is ordinal and
        // case-sensitive.
        if (url.Contains(AutotekaUrlKey, StringComparison.InvariantCultureIgnoreCase))
        {
            return new[]
            {
                new WebViewTargetUrlAction(
                    AutotekaLauncherDomains,
                    WebViewTargetUrlCondition.Contains,
                    WebViewTargetUrlActionType.LauncherOpen,
                    new[] { WebViewNavigationType.OnNavigating }),

                new WebViewTargetUrlAction(
                    WebViewTargetUrlCondition.NotEqualInitialLink,
                    WebViewTargetUrlActionType.ResetToInitialUrl,
                    new[] { WebViewNavigationType.OnBackNavigating })
            };
        }

        // The three rules combine like this: a navigation to something that is not a URL resets to
        // the previous one, a messenger link opens externally, and a back navigation returns to
        // the initial link.
        if (url.Contains("Account/OpenTelegram?layout=false"))
        {
            return new[]
            {
                new WebViewTargetUrlAction(
                    WebViewTargetUrlCondition.NotUrl,
                    WebViewTargetUrlActionType.ResetToPreviousUrl,
                    new[] { default(WebViewNavigationType) }),

                new WebViewTargetUrlAction(
                    Telegram,
                    WebViewTargetUrlCondition.Contains,
                    WebViewTargetUrlActionType.LauncherOpen,
                    new[] { WebViewNavigationType.OnNavigating }),

                new WebViewTargetUrlAction(
                    WebViewTargetUrlCondition.NotEqualInitialLink,
                    WebViewTargetUrlActionType.ResetToInitialUrl,
                    new[] { WebViewNavigationType.OnBackNavigating })
            };
        }

        // "Mobile/ExtendedWarranty" also matches "Mobile/ExtendedWarrantyInfo". A page under that
        // path therefore opens its own info link in the launcher.
        if (url.Contains("Mobile/ExtendedWarranty"))
        {
            return new[]
            {
                new WebViewTargetUrlAction(
                    ExtendedWarrantyExternalLinks,
                    WebViewTargetUrlCondition.Contains,
                    WebViewTargetUrlActionType.LauncherOpen,
                    new[] { WebViewNavigationType.OnNavigating }),

                new WebViewTargetUrlAction(
                    WebViewTargetUrlCondition.NotEqualInitialLink,
                    WebViewTargetUrlActionType.ResetToInitialUrl,
                    new[] { WebViewNavigationType.OnBackNavigating })
            };
        }

        if (url.Contains("Mobile/HelpCard"))
        {
            return new[]
            {
                new WebViewTargetUrlAction(
                    HelpCardExternalLinks,
                    WebViewTargetUrlCondition.Contains,
                    WebViewTargetUrlActionType.LauncherOpen,
                    new[] { WebViewNavigationType.OnNavigating }),

                new WebViewTargetUrlAction(
                    WebViewTargetUrlCondition.NotEqualInitialLink,
                    WebViewTargetUrlActionType.ResetToInitialUrl,
                    new[] { WebViewNavigationType.OnBackNavigating })
            };
        }
        
        // A URL with no match gets an empty array, not null.
        return Array.Empty<WebViewTargetUrlAction>();
    }
}
