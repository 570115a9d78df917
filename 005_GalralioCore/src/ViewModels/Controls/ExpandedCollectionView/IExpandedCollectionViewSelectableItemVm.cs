/*
 * Item kinds for an expandable collection view, plus a simple selectable item that reports which
 * kind it is.
 */
using Galralio.Core.ViewModels.Common;

namespace Galralio.Core.ViewModels.Controls.ExpandedCollectionView
{
    public enum ExpandedCollectionViewSelectableItemType
    {
        GroupHeaderExpandable,
        HeaderExpandable,
        ExpandedItem
    }
    
    public interface IExpandedCollectionViewSelectableItemVm: ISimpleSelectableItemVm
    {
        ExpandedCollectionViewSelectableItemType ItemType { get; }
    }
}
