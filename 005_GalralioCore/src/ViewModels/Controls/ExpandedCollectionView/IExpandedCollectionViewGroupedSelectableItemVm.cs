/*
 * Contract for group items, plus static helpers that treat a tree of items as one flat list of
 * rows. GetInnerPosition and GetInnerElement convert between an item and its flat row index, and
 * they count only the children of expanded groups. GetItems and ForEach walk depth first, each
 * parent before its children, into groups whether or not they are expanded. GetItemsCount counts
 * either visible rows or the whole tree, depending on its flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galralio.Core.Common.Utils;
using Galralio.Core.ViewModels.Common;

namespace Galralio.Core.ViewModels.Controls.ExpandedCollectionView;

public interface IExpandedCollectionViewGroupedSelectableItemVm : IExpandedCollectionViewSelectableItemVm
{
    bool IsExpanded { get; set; }

    Action<IExpandedCollectionViewGroupedSelectableItemVm>? ExpandedChangedCallback { get; set; }

    MvxThreadSafeObservableCollection<IExpandedCollectionViewSelectableItemVm> Items { get; }
    
    void AddItem(IExpandedCollectionViewSelectableItemVm item);

    void SelectAll(bool select);

    /// <summary>
    /// Returns the item at flat row position. totalCount is the running row index, carried through
    /// recursion by ref, so callers start it at 0. Example: A expanded with a1 and a2, then B,
    /// gives rows A 0, a1 1, a2 2, B 3, so position 2 returns a2.
    /// </summary>
    public static IExpandedCollectionViewSelectableItemVm? GetInnerElement(
        IList<IExpandedCollectionViewSelectableItemVm> items, in int position, ref int totalCount)
    {
        for (int i = 0, count = items.Count; i < count && position >= totalCount; i++)
        {
            var innerItem = items[i];

            if (position == totalCount)
            {
                return innerItem;
            }
            totalCount++;

            if (innerItem is IExpandedCollectionViewGroupedSelectableItemVm grouped && grouped.IsExpanded)
            {
                // try traverse one level deeper
                var foundItem = GetInnerElement(grouped.Items, position, ref totalCount);
                if (foundItem is not null)
                {
                    return foundItem;
                }
            }

            if (position < totalCount)
            {
                return null;
            }
        }

        return null;
    }

    /// <summary>
    /// Inverse of GetInnerElement: returns element's flat row among visible rows, or -1 when it is
    /// absent or inside a collapsed group. Example with the rows above: B gets 1 for A plus 2 for
    /// A's children, giving 3.
    /// </summary>
    public static int GetInnerPosition(IList<IExpandedCollectionViewSelectableItemVm> items, in IExpandedCollectionViewSelectableItemVm element)
    {
        int position = 0;
        int itemsCount = items.Count;
        for (int i = 0; i < itemsCount; i++)
        {
            var innerItem = items[i];
            if (innerItem == element)
            {
                return position;
            }
            
            position++;

            if (innerItem is IExpandedCollectionViewGroupedSelectableItemVm grouped && grouped.IsExpanded)
            {
                // try to find one level deeper using recursion
                var foundPosition = GetInnerPosition(grouped.Items, element);
                // The inner index counts from the row after the group header, so it is added to
                // position.
                if (foundPosition >= 0)
                {
                    return position + foundPosition;
                }
                
                // Skips all visible rows of the group, including expanded grandchildren.
                position += GetItemsCount(grouped.Items);
            }
        }
        return -1;
    }
    /// <summary>
    /// Yields lazily in depth-first order, each group before its children, collapsed groups
    /// included. The predicate tests each item on its own, so a group that fails it still yields
    /// its matching children.
    /// </summary>
    public static IEnumerable<IExpandedCollectionViewSelectableItemVm> GetItems(
        IEnumerable<IExpandedCollectionViewSelectableItemVm> items,
        Func<IExpandedCollectionViewSelectableItemVm, bool>? predicate = null)
    {
        foreach (var item in items)
        {
            if (predicate?.Invoke(item) ?? true)
            {
                yield return item;
            }
            
            if (item is IExpandedCollectionViewGroupedSelectableItemVm grouped)
            {
                foreach (var innerItem in GetItems(grouped.Items, predicate))
                {
                    yield return innerItem;
                }
            }
        }
    }

    public static bool ForEach(IList<IExpandedCollectionViewSelectableItemVm> items,
        Func<IExpandedCollectionViewSelectableItemVm, bool> action)
    {
        bool@continue = true;
        foreach (var innerItem in items)
        {
            if (action.Invoke(innerItem))
            {
                return false;
            }
                
            if (innerItem is IExpandedCollectionViewGroupedSelectableItemVm grouped)
            {
                // A stop inside a nested group sets @continue to false, which ends the outer loops
                // as well.
                @continue = ForEach(grouped.Items, action);
            }
            
            if (!@continue)
            {
                return false;
            }
        }

        // True when the walk finished without the action ever returning true; an empty list also
        // gives true.
        return @continue;
    }

    /// <summary>
    /// Counts matching items, descending into collapsed groups only when respectExpanded is false;
    /// nested calls pass the same flag.
    /// </summary>
    public static int GetItemsCount(IEnumerable<IExpandedCollectionViewSelectableItemVm> items,
        Func<IExpandedCollectionViewSelectableItemVm, bool>? predicate = null, bool respectExpanded=true)
    {
        // Example: A expanded with a1 and a2, plus B collapsed with b1. With no predicate and
        // respectExpanded true the count is 4 (A, a1, a2, B); with respectExpanded false it is 5.
        int count = 0;
        foreach (var item in items)
        {
            int itemResult = 1;
            if (predicate is not null)
            {
                itemResult = predicate.Invoke(item) ? 1 : 0;
            }
            count += itemResult;

            if (item is IExpandedCollectionViewGroupedSelectableItemVm grouped && 
                (!respectExpanded || grouped.IsExpanded))
            {
                count += GetItemsCount(grouped.Items, predicate, respectExpanded);
            }
        }

        return count;
    }

    /// <summary>
    /// Counts item and its descendants. exceptThis leaves item itself out, and nested calls pass
    /// false, so only the top item can be excluded.
    /// </summary>
    public static int GetItemsCount(IExpandedCollectionViewSelectableItemVm item,
        Func<IExpandedCollectionViewSelectableItemVm, bool>? predicate = null, bool exceptThis=false, 
        bool respectExpanded=true)
    {
        int count = 1;

        if (exceptThis)
        {
            count = 0;
        }
        else if (predicate is not null)
        {
            count = predicate.Invoke(item) ? 1 : 0;
        }
        
        if (item is IExpandedCollectionViewGroupedSelectableItemVm grouped && 
            (!respectExpanded || grouped.IsExpanded))
        {
            var items = grouped.Items as IEnumerable<IExpandedCollectionViewSelectableItemVm>;
            if (predicate is not null)
            {
                // Children that fail the predicate are dropped before recursing, so their
                // descendants are not counted even when they match. Example: selected G with
                // selected c1 and unselected c2, where c2 has a selected child, gives 2.
                items = items.Where(predicate);
            }
            return count + items.Sum(item2 => 
                GetItemsCount(item2, predicate, false, respectExpanded));
        }

        return count;
    }
}
