/*
 * Presents a grouped, expandable collection to a RecyclerView as one flat list of rows. The row
 * count and the element at a row position both come from static helpers on
 * IExpandedCollectionViewGroupedSelectableItemVm, which walk the top-level items of the source.
 * Each row's holder wraps a Xamarin.Forms view built from the DataTemplateSelector for the row's
 * item type. Binding is done by setting that view's binding context when the row is bound and
 * clearing it when the row is recycled. Setting ItemsSource moves the CollectionChanged
 * subscription to the new source, and later change events become RecyclerView range notifications.
 * Only a non-empty MvxThreadSafeObservableCollection of IExpandedCollectionViewSelectableItemVm
 * produces rows; any other source counts as zero rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Galralio.Core.Common.Utils;
using Galralio.Core.ViewModels.Controls.ExpandedCollectionView;
using Xamarin.Forms;
using NotifyCollectionChangedAction = System.Collections.Specialized.NotifyCollectionChangedAction;
using NotifyCollectionChangedEventArgs = System.Collections.Specialized.NotifyCollectionChangedEventArgs;

namespace Galralio.Droid.Views.Controls.ExpandableCollectionView
{
    public class ExpandableCollectionViewAdapter : RecyclerView.Adapter
    {
        private IEnumerable _itemsSource;
        private DataTemplateSelector _dataTemplateSelector;

        public IEnumerable ItemsSource
        {
            get => _itemsSource;
            set
            {
                // Unsubscribing from the old source first means a source that has been dropped no
                // longer pushes notifications into this adapter.
                if (_itemsSource is INotifyCollectionChanged oldItemsSource)
                {
                    oldItemsSource.CollectionChanged -= OnItemsSourceCollectionChanged;
                }

                _itemsSource = value;

                if (_itemsSource is INotifyCollectionChanged itemsSourceNotify)
                {
                    itemsSourceNotify.CollectionChanged += OnItemsSourceCollectionChanged;
                }

                // A full refresh is needed because row positions that came from the previous
                // source no longer mean anything.
                NotifyDataSetChanged();
            }
        }

        public DataTemplateSelector DataTemplateSelector
        {
            get => _dataTemplateSelector;
            set
            {
                _dataTemplateSelector = value;

                NotifyDataSetChanged();
            }
        }

        public override int ItemCount
        {
            get
            {
                // Null covers two cases: a source of any other type and an empty collection. Both
                // give 0 rows.
                var itemsSource = GetNotEmptyExpandableCollection();
                if (itemsSource == null)
                {
                    return 0;
                }

                return IExpandedCollectionViewGroupedSelectableItemVm.GetItemsCount(itemsSource);
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is not ExpandableRecycleViewHolder expandableRecycleViewHolder)
            {
                return;
            }

            // The flat position is resolved into the source element through GetElement. Holders of
            // any other type are left untouched.
            expandableRecycleViewHolder.SetBindingContext(GetElement(position));
        }

        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            if (holder is not ExpandableRecycleViewHolder expandableRecycleViewHolder)
            {
                return;
            }

            // Clearing the context stops the recycled Forms view from staying bound to its old
            // item until it is bound again.
            expandableRecycleViewHolder.SetBindingContext(null);
        }

        public override int GetItemViewType(int position)
        {
            var element = GetElement(position);
            // The int returned here is cast back to ExpandedCollectionViewSelectableItemType in
            // OnCreateViewHolder to pick a template, so the two conversions must stay in step.
            // Elements that are not selectable items report -1.
            if (element is not IExpandedCollectionViewSelectableItemVm itemVm)
            {
                return -1;
            }

            return (int)itemVm.ItemType;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (DataTemplateSelector == null)
            {
                return null;
            }

            // CreateContent gives every holder its own Forms view instance. The selector is handed
            // the item type in place of an item, with a null container.
            var content = (Xamarin.Forms.View)DataTemplateSelector
                .SelectTemplate((ExpandedCollectionViewSelectableItemType)viewType, null)
                .CreateContent();

            // attachToRoot is false because the RecyclerView attaches the holder's view itself.
            var bindingView = LayoutInflater.From(parent.Context)?
                .Inflate(Resource.Layout.ExpandableCollectionViewItemTemplate, parent, false);

            return new ExpandableRecycleViewHolder(bindingView, content);
        }

        private void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            // With no event details there is nothing to map to row ranges, so the whole list is
            // refreshed.
            if (args == null)
            {
                NotifyDataSetChanged();
                return;
            }

            switch (args.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Source indices count top-level items only, so the start becomes the rows
                    // shown before it and the count the rows the items show, children of expanded
                    // groups included.
                    NotifyItemRangeInserted(
                        IExpandedCollectionViewGroupedSelectableItemVm.GetItemsCount(
                            ItemsSource.OfType<IExpandedCollectionViewSelectableItemVm>().Take(args.NewStartingIndex)),
                        IExpandedCollectionViewGroupedSelectableItemVm.GetItemsCount(
                            args.NewItems.OfType<IExpandedCollectionViewSelectableItemVm>()));
                    break;

                case NotifyCollectionChangedAction.Remove:
                    // Removal mirrors the Add case. The start is the row count of the first
                    // OldStartingIndex items of the current source, and the count is the rows the
                    // removed items took up.
                    NotifyItemRangeRemoved(
                        IExpandedCollectionViewGroupedSelectableItemVm.GetItemsCount(
                            ItemsSource.OfType<IExpandedCollectionViewSelectableItemVm>().Take(args.OldStartingIndex)),
                        IExpandedCollectionViewGroupedSelectableItemVm.GetItemsCount(
                            args.OldItems.OfType<IExpandedCollectionViewSelectableItemVm>()));
                    break;

                case NotifyCollectionChangedAction.Move:
                    // Each moved item gets its own move notification, pairing old and new offsets.
                    // For example, OldStartingIndex 2, NewStartingIndex 5 and two items give the
                    // moves 2→5 and 3→6. The source indices are used as row positions unchanged.
                    for (var i = 0; i < args.NewItems.Count; i++)
                    {
                        NotifyItemMoved(args.OldStartingIndex + i, args.NewStartingIndex + i);
                    }

                    break;

                case NotifyCollectionChangedAction.Replace:
                    // The replaced range is reported at the source index, for as many rows as
                    // there are new items.
                    NotifyItemRangeChanged(args.NewStartingIndex, args.NewItems.Count);
                    break;

                case NotifyCollectionChangedAction.Reset:
                    // ExpandableNotifyCollectionChangedEventArgs carries a finer action plus
                    // StartingIndex and ChangedItems, which are passed straight through as row
                    // position and row count. Any other action, or a plain Reset, refreshes
                    // everything.
                    if (args is ExpandableNotifyCollectionChangedEventArgs expandableNotifyCollectionChangedEventArgs)
                    {
                        switch (expandableNotifyCollectionChangedEventArgs.ExpandableAction)
                        {
                            case NotifyCollectionChangedAction.Add:
                                NotifyItemRangeInserted(
                                    expandableNotifyCollectionChangedEventArgs.StartingIndex,
                                    expandableNotifyCollectionChangedEventArgs.ChangedItems.Count);
                                break;

                            case NotifyCollectionChangedAction.Remove:
                                NotifyItemRangeRemoved(
                                    expandableNotifyCollectionChangedEventArgs.StartingIndex,
                                    expandableNotifyCollectionChangedEventArgs.ChangedItems.Count);
                                break;

                            default:
                                NotifyDataSetChanged();
                                break;
                        }
                    }
                    else
                    {
                        NotifyDataSetChanged();
                    }

                    break;
            }
        }

        private object GetElement(int position)
        {
            var itemsSource = GetNotEmptyExpandableCollection();

            if (itemsSource == null)
            {
                return null;
            }

            // GetInnerElement takes both the position and this start counter by reference, and the
            // counter starts at row 0.
            var startPosition = 0;

            return IExpandedCollectionViewGroupedSelectableItemVm.GetInnerElement(itemsSource, ref position, ref startPosition);
        }

        private MvxThreadSafeObservableCollection<IExpandedCollectionViewSelectableItemVm> GetNotEmptyExpandableCollection()
        {
            // An empty collection is treated the same as a missing one, so ItemCount and
            // GetElement need only a single null check.
            if (ItemsSource is MvxThreadSafeObservableCollection<IExpandedCollectionViewSelectableItemVm> itemsSource
                && itemsSource.Count > 0)
            {
                return itemsSource;
            }

            return null;
        }
    }
}
