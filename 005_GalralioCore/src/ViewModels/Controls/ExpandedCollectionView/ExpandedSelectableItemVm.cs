/*
 * Leaf rows of the expandable list: a named selectable item that reports the ExpandedItem type,
 * with a generic variant that exposes its model typed.
 */
namespace Galralio.Core.ViewModels.Controls.ExpandedCollectionView;

public class ExpandedSelectableItemVm : NamedSelectableItemVm, IExpandedCollectionViewSelectableItemVm
{
    public ExpandedSelectableItemVm(string name, object? model = null) : base(name, model)
    {
    }

    public ExpandedCollectionViewSelectableItemType ItemType =>
        ExpandedCollectionViewSelectableItemType.ExpandedItem;
}

public class ExpandedSelectableItemVm<TModel> : ExpandedSelectableItemVm
{
    public ExpandedSelectableItemVm(string name, TModel? model) : base(name, model)
    {
    }
    /// <summary>
    /// Hides the base Model and casts the stored object to TModel.
    /// </summary>
    public new TModel Model => (TModel) base.Model!;
}
