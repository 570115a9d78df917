using System;
using System.Collections.Generic;
using System.Linq;
using Galralio.Core.Common.Utils;
using Galralio.Core.ViewModels.Common;

namespace Galralio.Core.ViewModels.Controls.ExpandedCollectionView;

/// <summary>
/// Group item whose own IsSelected mirrors its children: it is selected while at least one
/// descendant is selected, and selecting it pushes the state down to every child.
/// </summary>
public abstract class ExpandedCollectionViewGroupedSelectableItemVm : NamedSelectableItemVm,
    IExpandedCollectionViewGroupedSelectableItemVm
{
    private readonly bool _alwaysShowSelectedCount;
    
    private Action<IExpandedCollectionViewGroupedSelectableItemVm>? _expandedChangedCallback;
    
    private bool _isExpanded;
    
    private int _selectedItemsCount;
    
    private string _selectedItemsCountString = string.Empty;

    /// <summary>
    /// Set while this group's IsSelected is being changed because of a child, so SelectionChanged
    /// does not push the value back down to the children.
    /// </summary>
    protected bool selectIgnoringInnerItems = false;

    /// <summary>
    /// Set while children are being changed from this group, so HandleItemSelected ignores the
    /// callbacks those children raise.
    /// </summary>
    protected bool selectIgnoringInnerItemsSelection = false;

    public ExpandedCollectionViewGroupedSelectableItemVm(string name, object? model = null,
        bool alwaysShowSelectedCount = false)
        : base(name, model) =>
        _alwaysShowSelectedCount = alwaysShowSelectedCount;

    public abstract ExpandedCollectionViewSelectableItemType ItemType { get; }

    public bool AllowMultipleSelection { get; set; } = true;

    public MvxThreadSafeObservableCollection<IExpandedCollectionViewSelectableItemVm> Items { get; } = new();

    public bool IsExpanded
    {
        get => _isExpanded;
        set => SetProperty(ref _isExpanded, value, () => ExpandedChanged(value));
    }

    public Action<IExpandedCollectionViewGroupedSelectableItemVm>? ExpandedChangedCallback
    {
        get => _expandedChangedCallback;
        // Assigning adds to the existing callback rather than replacing it, so every assignment
        // stays invoked, in order, for the lifetime of the item.
        set
        {
            var existingAction = _expandedChangedCallback;
            _expandedChangedCallback = item =>
            {
                existingAction?.Invoke(item);
                value?.Invoke(item);
            };
        }
    }

    public int SelectedItemsCount
    {
        get => _selectedItemsCount;
        set => SetProperty(ref _selectedItemsCount, value, 
            () =>
            {
                // The count is hidden when nothing or everything is selected, unless forced; with
                // 5 items, 3 shows "3" while 0 and 5 show nothing. Items.Count is direct children
                // only, but the value counts nested items too.
                bool b = value > 0 && value < Items.Count;
                SelectedItemsCountString = _alwaysShowSelectedCount || b
                    ? $"{value}"
                    : string.Empty;
            });
    }

    public string SelectedItemsCountString
    {
        get => _selectedItemsCountString;
        set => SetProperty(ref _selectedItemsCountString, value);
    }

    public void SetItems(IEnumerable<IExpandedCollectionViewSelectableItemVm>? items)
    {
        if (items is not null)
        {
            // Materialized once because the sequence is walked three times below.
            items = items.ToArray();

            // calculate the number of selected items
            int selectedItemsCount =
                IExpandedCollectionViewGroupedSelectableItemVm.GetItemsCount(items, innerItem => innerItem.IsSelected, false);

            // trigger the `IsSelected` property if `selectedItemsCount > 0` but the `IsSelected` for this element is false
            if (selectedItemsCount > 0 && !IsSelected)
            {
                // Set before the items are replaced, so this SelectionChanged finds the old Items
                // collection and only recounts it.
                selectIgnoringInnerItems = true;
                IsSelected = true;
                selectIgnoringInnerItems = false;
            }

            // replace items
            Items.ReplaceWith(items);

            // update the `SelectedItemsCount` property
            SelectedItemsCount = selectedItemsCount;

            // subscribe to items events
            foreach (var item in items)
            {
                item.SelectionChangedCallback = HandleItemSelected;
            }
        }
    }
    public void AddItem(IExpandedCollectionViewSelectableItemVm item)
    {
        Items.Add(item);
        item.SelectionChangedCallback = HandleItemSelected;

        // trigger the `IsSelected` property if is not already triggered
        if (item.IsSelected)
        {
            // calculate the number of selected items
            int selectedItemsCount =
                IExpandedCollectionViewGroupedSelectableItemVm.GetItemsCount(Items, innerItem => innerItem.IsSelected, false);

            // trigger the `IsSelected` property if `selectedItemsCount > 0` but the `IsSelected` for this element is false
            if (selectedItemsCount > 0 && !IsSelected)
            {
                // Only this group is marked selected; the other children must keep their current
                // state.
                selectIgnoringInnerItems = true;
                IsSelected = true;
                selectIgnoringInnerItems = false;
            }

            // update the `SelectedItemsCount` property
            SelectedItemsCount = selectedItemsCount;
        }
    }

    public void SelectAll(bool select)
    {
        if (IsSelected != select)
        {
            IsSelected = select;
        }
        else
        {
            // Reset so the pass below also reaches the children when IsSelected already has the
            // requested value.
            selectIgnoringInnerItems = false;
            SelectionChanged(select);
        }
    }

    protected virtual void ExpandedChanged(bool isSelected) => ExpandedChangedCallback?.Invoke(this);

    protected virtual void HandleItemSelected(ISimpleSelectableItemVm item)
    {
        // ignore changing the `IsSelected` value of the item to which the event was applied,
        // if the `IsSelected` value of that item will be changed in the code below
        // (for not triggering the `SelectionChanged` event again)
        if (selectIgnoringInnerItemsSelection)
        {
            return;
        }

        // reset the selection of the other items
        // (only for the case when the multiple selection is disabled)
        if (!AllowMultipleSelection && item.IsSelected)
        {
            selectIgnoringInnerItemsSelection = true;

            foreach (var innerItem in Items)
            {
                if (innerItem != item)
                {
                    if (innerItem is IExpandedCollectionViewGroupedSelectableItemVm groupedInnerItem)
                    {
                        groupedInnerItem.SelectAll(false);
                    }
                    
                    else if (innerItem.IsSelected)
                    {
                        innerItem.IsSelected = false;
                    }
                }
            }

            selectIgnoringInnerItemsSelection = false;
        }

        // calculate the number of selected items
        int selectedItemsCount =
            IExpandedCollectionViewGroupedSelectableItemVm.GetItemsCount(Items, innerItem => innerItem.IsSelected, false);
        bool newIsSelectedValue = selectedItemsCount > 0;

        // if the `IsSelected` value (that is calculated by previous code) is different from the `IsSelected` of this
        // element, then update the `IsSelected` property of this element
        if (IsSelected != newIsSelectedValue)
        {
            // The flag keeps SelectionChanged from overriding the children's state;
            // SelectionChanged clears it and recounts.
            selectIgnoringInnerItems = true;
            IsSelected = newIsSelectedValue;
        }

        // otherwise, update the `SelectedItemsCount` property when the `IsSelected` property has not been triggered
        else if (SelectedItemsCount != selectedItemsCount)
        {
            // Reached only when IsSelected stays the same, because the branch above already
            // recounts.
            SelectedItemsCount = selectedItemsCount;
        }
    }

    protected override void SelectionChanged(bool isSelected)
    {
        base.SelectionChanged(isSelected);

        // Pushes down only when the change did not come from a child.
        if (Items.Count > 0 && !selectIgnoringInnerItems)
        {
            // change the `IsSelected` state of the inner items (children items)
            // BUT triggers the events only for children elements
            selectIgnoringInnerItems = true;
            selectIgnoringInnerItemsSelection = true;

            IExpandedCollectionViewGroupedSelectableItemVm.ForEach(Items, innerItem =>
            {
                if (innerItem is IExpandedCollectionViewGroupedSelectableItemVm grouped)
                {
                    grouped.SelectAll(isSelected);
                }
                else if (innerItem.IsSelected != isSelected)
                {
                    innerItem.IsSelected = isSelected;
                }
                // Returning false keeps ForEach walking the whole tree.
                return false;
            });

            selectIgnoringInnerItemsSelection = false;
        }
        // Always cleared here, whether or not the push-down ran.
        selectIgnoringInnerItems = false;

        // update the `SelectedItemsCount` property
        SelectedItemsCount =
            IExpandedCollectionViewGroupedSelectableItemVm.GetItemsCount(Items, item => item.IsSelected, false);
    }
}

public abstract class ExpandedCollectionViewGroupedSelectableItemVm<TSelectableItemVm, TModel>
    : ExpandedCollectionViewGroupedSelectableItemVm
    where TSelectableItemVm : IExpandedCollectionViewSelectableItemVm
{
    public ExpandedCollectionViewGroupedSelectableItemVm(string name, TModel? model) : base(name, model)
    {
    }
}
