/*
 * Declares a page built on WebViewPage, tagged with SupportPageVm and the "support-chat" key.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Support;

namespace Galralio.Views.Pages.Support
{
    [PagePresentation(typeof(SupportPageVm), "support-chat")]
    public class SupportPage : WebViewPage
    {
        public SupportPage()
        {
        }
    }
}
