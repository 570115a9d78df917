/*
 * Manages two wheel pickers for a lower and an upper bound and keeps their item lists consistent
 * with each other. Changes to either selection are throttled by 250 ms and handled on the main
 * thread by Update. Update narrows the upper list to values at or above the chosen lower value,
 * and the lower list to values at or below the chosen upper value. It edits the shared observable
 * collections in place, then re-selects items by value. A flag and the last handled selection pair
 * stop the property changes it raises from starting another pass.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Galralio.Core.Common.Utils;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Common;
using ReactiveUI;

namespace Galralio.Core.ViewModels.Input
{
    public class FromToWheelPageViewModel : FromToGenericPageViewModel<double?>
    {
        /// <summary>
        /// Set while Update runs, because assigning FromSelected or ToSelected inside it feeds back
        /// into the throttled subscription.
        /// </summary>
        private bool _isUpdating;

        private SelectableItemVm<double?>? _previousSelectedFromItem;
        private SelectableItemVm<double?>? _prevoiusSelectedToItem;

        public FromToWheelPageViewModel()
        {
            this.WhenAnyValue(a => a.FromSelected, a => a.ToSelected)
                .ThrottleMs(250)
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(_ => Update())
                .DisposeWith(SubscriptionDisposables);
        }

        private void Update()
        {
            // Skips a pass when the selection pair is the same pair Update last handled.
            if (_isUpdating || _previousSelectedFromItem == FromSelected && _prevoiusSelectedToItem == ToSelected)
            {
                return;
            }

            try
            {
                _isUpdating = true;

                // Filtering always starts from the full item sets, so widening a bound brings back
                // items that were removed earlier.
                var toItems = _toItemsAll.ToArray();

                var fromSelected = FromSelected?.Item;
                // Only a positive lower value narrows the upper list. Null, zero and negative
                // values leave it whole, and items for which IsServiceItem returns true are always
                // kept.
                if (fromSelected is {} fromSelectedValue && fromSelectedValue > 0)
                {
                    toItems = toItems
                        .Where(a => IsServiceItem(a) || a.Item >= fromSelectedValue)
                        .ToArray();
                }

                var fromItems = _fromItemsAll.ToArray();

                var toSelected = ToSelected?.Item;
                if (toSelected is {} toSelectedValue && toSelectedValue > 0)
                {
                    fromItems = fromItems
                        .Where(a => IsServiceItem(a) || a.Item <= toSelectedValue)
                        .ToArray();
                }

                fromItems = fromItems.ToArray();
                // Item counts are compared first. Lists of equal length are assumed to need no
                // edit.
                if (FromItems.Count != fromItems.Length)
                {
                    if (Update(FromItems, fromItems))
                    {
                        FromSelected = null;
                    }
                }

                toItems = toItems.ToArray();
                if (ToItems.Count != toItems.Length)
                {
                    if (Update(ToItems, toItems.ToArray()))
                    {
                        ToSelected = null;

                    }
                }

                // Matching is by value, not by reference. A value that was filtered out leaves the
                // selection null.
                var fromSelectedNew = FromItems.FirstOrDefault(a => a.Item == fromSelected);
                if (FromSelected != fromSelectedNew)
                {
                        FromSelected = fromSelectedNew;
                }

                var toSelectedNew = ToItems.FirstOrDefault(a => a.Item == toSelected);
                if (ToSelected != toSelectedNew)
                {
                    ToSelected = toSelectedNew;
                }

                _previousSelectedFromItem = FromSelected;
                _prevoiusSelectedToItem = ToSelected;

                this.RaisePropertyChanged(nameof(FromSelected));
                this.RaisePropertyChanged(nameof(ToSelected));
            }
            catch
            {
            }
            finally
            {
                _isUpdating = false;
            }
        }

        /// <summary>
        /// Edits target in place to match source, with no reset, and returns true when the list
        /// grew. For example, target [a,b,c,d] and source [a,c]: b is removed at index 1 and the
        /// tail loop removes d, giving [a,c] and false. Target [a,c] and source [a,b,c]: b is
        /// inserted at index 1, giving true.
        /// </summary>
        private bool Update(MvxObservableCollection<SelectableItemVm<double?>> target, SelectableItemVm<double?>[] source)
        {
            var targetCountPrev = target.Count;

            for (var i = 0; i < source.Length; i++)
            {
                var sourceItem = source[i];
                if (i >= target.Count || target[i] != sourceItem)
                {
                    // When target is longer, mismatched items are removed until the expected item
                    // or a service item reaches index i. Otherwise the missing source item is
                    // inserted.
                    if (target.Count > source.Length)
                    {
                        while (target[i] != sourceItem && !IsServiceItem(target[i]))
                        {
                            target.RemoveAt(i);
                        }
                    }
                    else
                    {
                        target.Insert(i, sourceItem);
                    }
                }
            }

            // Removes extra items from the end, but stops at a service item.
            while (target.Count > source.Length && !IsServiceItem(target[target.Count - 1]))
            {
                target.RemoveAt(target.Count - 1);
            }


            return targetCountPrev < target.Count;
        }
    }
}
