/*
 * Generic mutable result holding a selected lower value and upper value of any type.
 */
namespace Galralio.Core.Navigation.Results
{
    public class FromToNavigationResult<T> : INavigationResult
    {
        public T SelectedValueFrom { get; set; }
        public T SelectedValueTo { get; set; }
    }
}
