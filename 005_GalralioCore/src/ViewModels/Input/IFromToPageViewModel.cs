using Galralio.Core.ViewModels.Common;

namespace Galralio.Core.ViewModels.Input
{
    /// <summary>
    /// A from/to picker page (FromToGenericPageViewModel) as its opener sees it on a selection change.
    /// </summary>
    public interface IFromToPageViewModel<T>
    {
        SelectableItemVm<T> FromSelected { get; set; }

        SelectableItemVm<T> ToSelected { get; set; }

        string ApplySecondaryText { get; set; }

        bool IsLoading { get; set; }
    }
}
