using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;

namespace Galralio.Core.ViewModels.Base
{
    /// <summary>
    /// Page that takes a typed navigation parameter and hands back a typed result.
    /// </summary>
    public interface IBasePageViewModel<in TParameter, out TResult> : IBasePageViewModel<TParameter>, IBasePageViewModelResult<TResult>
        where TParameter : INavigationParameter
        where TResult : class, INavigationResult
    {
    }
}
