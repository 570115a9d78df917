/*
 * Page view model that yields a covariant navigation result. CloseCompletionSource is typed as
 * INavigationResult rather than TResult, which keeps the out variance legal.
 */
using System.Threading.Tasks;
using Galralio.Core.Navigation.Results;

namespace Galralio.Core.ViewModels.Base
{
    public interface IBasePageViewModelResult<out TResult> : IBasePageViewModel where TResult : class, INavigationResult
    {
        TResult Result { get; }

        TaskCompletionSource<INavigationResult> CloseCompletionSource { get; set; }
    }
}
