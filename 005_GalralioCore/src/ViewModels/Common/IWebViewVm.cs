/*
 * Web view model: a URL, whether it is relative, and the actions for target URLs.
 */
using Galralio.Core.Models.Dto.Common;

namespace Galralio.Core.ViewModels.Common
{
    public interface IWebViewVm
    {
        WebViewTargetUrlAction[] TargetUrlActions { get; }

        string Url { get; }
        
        bool IsRelative { get; }
    }
}
