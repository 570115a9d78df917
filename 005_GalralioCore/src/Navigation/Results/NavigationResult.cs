/*
 * Generic result that carries a single model value, which stays settable after construction.
 */
namespace Galralio.Core.Navigation.Results
{
    public class NavigationResult<T> : INavigationResult
    {
        public NavigationResult(T model) => Model = model;

        public T Model { get; set; }
    }
}
