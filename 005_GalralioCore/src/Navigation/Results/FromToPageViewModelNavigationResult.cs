/*
 * Range result with nullable double bounds, so either side may be left unset.
 */
namespace Galralio.Core.Navigation.Results
{
    public class FromToPageViewModelNavigationResult : INavigationResult
    {
        public double? SelectedValueFrom { get; set; }
        public double? SelectedValueTo { get; set; }
    }
}
