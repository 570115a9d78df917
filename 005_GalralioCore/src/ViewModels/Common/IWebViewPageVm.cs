using Galralio.Core.Models.Dto.Common;
using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.Common
{
    /// <summary>
    /// A page view model shown in CustomWebView: the address rules the web view acts on.
    /// </summary>
    public interface IWebViewPageVm : IBasePageViewModel
    {
        WebViewTargetUrlAction[] TargetUrlActions { get; }

        string Url { get; }

        bool IsRelative { get; }
    }
}
