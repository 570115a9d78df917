/*
 * Shows a tree of selectable items as one flat list and keeps a running count of the selected
 * ones. SetItemsAsync stores the full tree in _allItems, puts its top level into Items on the main
 * thread, hooks item callbacks and recounts. Selection changes then route to CountSelectedItems,
 * which also drops the cached SelectedItems. Expanding or collapsing a group never changes Items
 * itself; HandleItemExpanded raises a custom change notification for the group's children at their
 * flat row index instead. Search text replaces Items with a flattened, filtered list, and clearing
 * the text restores _allItems.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Galralio.Core.Common.Utils;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Controls.ExpandedCollectionView;

public class ExpandedCollectionViewViewModel : BaseViewModel
{
    /// <summary>
    /// Top-level items as last set, used for counting, for selection queries and for restoring
    /// Items after a search.
    /// </summary>
    private IExpandedCollectionViewSelectableItemVm[] _allItems = Array.Empty<IExpandedCollectionViewSelectableItemVm>();
    /// <summary>
    /// Cache behind SelectedItems; null means stale, and CountSelectedItems resets it on each
    /// selection change it sees.
    /// </summary>
    private IReadOnlyCollection<IExpandedCollectionViewSelectableItemVm>? _selectedItems;

    public ExpandedCollectionViewViewModel()
    {
        // Skip(1) ignores the value WhenAnyValue emits on subscription, DistinctUntilChanged drops
        // text equal to the last text passed on, and the subscription lasts until
        // SubscriptionDisposables is disposed.
        this.WhenAnyValue(vm => vm.SearchText)
            .Skip(1)
           .ThrottleMs(250)
            .DistinctUntilChanged()
            .Subscribe(OnSearchTextChanged)
           .DisposeWith(SubscriptionDisposables);
    }

    /// <summary>
    /// The list bound to the view: top-level items normally, or flattened matches while a search is
    /// active.
    /// </summary>
    public MvxThreadSafeObservableCollection<IExpandedCollectionViewSelectableItemVm> Items { get; } = new();

    [Reactive]
    public string? SearchText { get; set; }

    /// <summary>
    /// Walks every level, collapsed groups included, and keeps the array until the next
    /// CountSelectedItems call.
    /// </summary>
    public IReadOnlyCollection<IExpandedCollectionViewSelectableItemVm> SelectedItems =>
        _selectedItems ??=
            IExpandedCollectionViewGroupedSelectableItemVm.GetItems(_allItems, it => it.IsSelected).ToArray();


    [Reactive]
    public int SelectedItemsCount { get; set; }

    public async Task SetItemsAsync(IEnumerable<IExpandedCollectionViewSelectableItemVm> items, bool grouped=true)
    {
        if (items is not null)
        {
            // The array fixes the sequence, so later reads don't enumerate the caller's source
            // again.
            _allItems = items.ToArray();

            // Items is bound to the UI, so the replacement runs on the main thread; subscribing
            // and counting wait until it has finished.
            await HProvider.Shared.InvokeOnMainThreadAsync(() => Items.ReplaceWith(_allItems));

            // With grouped true the top-level items get no callbacks here, only their descendants;
            // with false every level gets them.
            SubscribeToAllItemsChanges(Items, grouped);

            CountSelectedItems();
        }
    }

    public void AddInnerItem(IExpandedCollectionViewSelectableItemVm item,
        IExpandedCollectionViewGroupedSelectableItemVm groupedSelectableItem)
    {
        // add to the expanded_collection_view_item
        groupedSelectableItem.AddItem(item);
        // Assigned after AddItem, which has just set the group's own handler on this same
        // property.
        item.SelectionChangedCallback = HandleItemSelected;
        CountSelectedItems();

        // find the position of the item for notify the UI about an element added
        if (groupedSelectableItem.IsExpanded)
        {
            // Computed after the add, so the new item has its own flat row; inside a collapsed
            // group its row is not shown and no notification is raised.
            int position = IExpandedCollectionViewGroupedSelectableItemVm.GetInnerPosition(Items, item);
            Items.NotifyCollectionChanged(new ExpandableNotifyCollectionChangedEventArgs(
                NotifyCollectionChangedAction.Add, item, position));
        }
    }

    /// <summary>
    /// The action returns true to stop the walk; the result is false if it stopped early and true
    /// if every item was visited.
    /// </summary>
    public bool ForEach(Func<IExpandedCollectionViewSelectableItemVm, bool> action)
        => IExpandedCollectionViewGroupedSelectableItemVm.ForEach(Items, action);
    
    public void ClearSelection() => SelectAll(false);

    /// <summary>
    /// Groups go through their own SelectAll so that their children change with them; plain items
    /// are set directly.
    /// </summary>
    public void SelectAll(bool select)
    {
        foreach (var item in Items)
        {
            if (item is IExpandedCollectionViewGroupedSelectableItemVm groupedItem)
            {
                groupedItem.SelectAll(select);
            }
            else
            {
                item.IsSelected = select;
            }
        }
    }

    public void ToggleSelection()
    {
        // ForEach stops at the first unselected item and returns false, so select is true unless
        // every item is selected. Example: three items with one unselected give select = true; all
        // three selected give false, which clears everything.
        bool select = !IExpandedCollectionViewGroupedSelectableItemVm.ForEach(_allItems, item => !item.IsSelected);

        SelectAll(select);
    }

    /// <summary>
    /// The group's children occupy the rows right after the group, hence position + 1. Example: A
    /// expanded with a1 and a2, then B: B sits at row 3, so expanding B announces its children from
    /// row 4.
    /// </summary>
    private void HandleItemExpanded(IExpandedCollectionViewGroupedSelectableItemVm item)
    {
        var collection = Items;
        int position = IExpandedCollectionViewGroupedSelectableItemVm.GetInnerPosition(collection, item);
        var action = item.IsExpanded
            ? NotifyCollectionChangedAction.Add
            : NotifyCollectionChangedAction.Remove;
        Items.NotifyCollectionChanged(new ExpandableNotifyCollectionChangedEventArgs(action, item.Items,
            position + 1));
    }

    /// <summary>
    /// Any child's change recounts the whole tree rather than adjusting the count by one.
    /// </summary>
    private void HandleItemSelected(ISimpleSelectableItemVm _) => CountSelectedItems();

    private void OnSearchTextChanged(string? value)
    {
        if (value.IsNullOrEmpty())
        {
            // restore the original items list
            Items.ReplaceWith(_allItems);
        }
        else
        {
            // Matches from any depth are flattened into one list; a group whose own name doesn't
            // match is left out while its matching children stay. Case is ignored using the
            // invariant culture.
            Items.ReplaceWith(IExpandedCollectionViewGroupedSelectableItemVm.GetItems(_allItems,
                item => item is NamedSelectableItemVm namedItem &&
                        (namedItem.DisplayName?.Contains(value, StringComparison.InvariantCultureIgnoreCase) ??
                         false)));
        }
    }

    private void SubscribeToAllItemsChanges(MvxThreadSafeObservableCollection<IExpandedCollectionViewSelectableItemVm> items,
        bool exceptThis=false)
    {
        foreach (var item in items)
        {
            if (!exceptThis)
            {
                item.SelectionChangedCallback = HandleItemSelected;
            }

            if (item is IExpandedCollectionViewGroupedSelectableItemVm groupedItem)
            {
                if (!exceptThis)
                {
                    groupedItem.ExpandedChangedCallback = HandleItemExpanded;
                }
                // Nested calls use the default false, so every level below the first is always
                // hooked.
                SubscribeToAllItemsChanges(groupedItem.Items);
            }
        }
    }

    private void CountSelectedItems()
    {
        _selectedItems = null;
        // respectExpanded is false, so selected items inside collapsed groups count too, and a
        // selected group counts alongside its children. Example: selected G with selected c1 and
        // unselected c2 gives 2.
        SelectedItemsCount = IExpandedCollectionViewGroupedSelectableItemVm.GetItemsCount(_allItems, it => it.IsSelected, false);
    }
}
