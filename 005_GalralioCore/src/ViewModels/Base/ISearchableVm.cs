/*
 * Page view model with a settable search text.
 */
namespace Galralio.Core.ViewModels.Base
{
    public interface ISearchableVm : IBasePageViewModel
    {
        string SearchValue { get; set; }
    }
}
