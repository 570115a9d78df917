namespace Galralio.Core.ViewModels.SelectionList
{
    /// <summary>
    /// Marks the selection list backdrop view model.
    /// </summary>
    public interface ISelectionListViewModel
    {
    }
}
