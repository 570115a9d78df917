/*
 * Keeps a stack layout from re-laying out on each change while a bindable items source adds or
 * removes its children. The constructor reacts to BindableLayout.ItemsSource changes by reading
 * the source's item count. It arms an add counter for a non-empty read-only collection, and a
 * removal counter otherwise. While suspendLayout is set, the child-invalidate predicates return
 * false, and InvalidateLayout, InvalidateMeasure and LayoutChildren return at once. OnChildAdded
 * and OnChildRemoved lift the suspension when the count matches the target, and any pass that runs
 * resets all four fields.
 */
using System;
using System.Reactive.Linq;
using Galralio.Core.Extensions;
using ReactiveMarbles.ObservableEvents;
using Xamarin.Forms;

namespace Galralio.Views.Controls
{
    public class LazyBindableStackLayout : StackLayout
    {
        /// <summary>
        /// Gates every invalidate and layout entry point. It is cleared when the awaited count is
        /// reached, or by ResetCounters.
        /// </summary>
        private bool suspendLayout;
        private int childrenCountToWait;
        private int childrenAdded;
        /// <summary>
        /// Counts down from Children.Count while a clear is in progress.
        /// </summary>
        private int childrenRemains;

        public LazyBindableStackLayout()
        {
            string itemSourceName = BindableLayout.ItemsSourceProperty.PropertyName;

            // The item count is taken from the value just assigned. A source that is not an
            // IReadOnlyCollection<object> is treated like an empty one.
            this.Events()
                .PropertyChanged
                .Where(p => p.PropertyName.Equals(itemSourceName))
                .Select((_) => this.GetValue(BindableLayout.ItemsSourceProperty) is System.Collections.Generic.IReadOnlyCollection<object> itemsSourceList ? itemsSourceList.Count : 0)
                .Subscribe(c =>
                {
                    if (c > 0)
                    {
                        this.PrepareForChildrenAdds(c);
                    }
                    else
                    {
                        this.PrepareForChildrenClear();
                    }
                });
        }

        protected override void OnChildAdded(Element child)
        {
            // Example: after PrepareForChildrenAdds(2), the second add matches the target and
            // resumes layout ahead of the base handler.
            this.childrenAdded++;

            if (this.childrenAdded == this.childrenCountToWait)
            {
                this.suspendLayout = false;
            }

            base.OnChildAdded(child);
        }

        protected override void OnChildRemoved(Element child, int oldLogicalIndex)
        {
            // The target is 0 during a clear, so the last removal resumes layout. For example, 3
            // children are counted down to 0 by the third removal.
            this.childrenRemains--;
            if (this.childrenRemains == this.childrenCountToWait)
            {
                this.suspendLayout = false;
            }

            base.OnChildRemoved(child, oldLogicalIndex);
        }

        protected override bool ShouldInvalidateOnChildAdded(View child)
        {
            return !this.suspendLayout && base.ShouldInvalidateOnChildAdded(child);
        }

        protected override bool ShouldInvalidateOnChildRemoved(View child)
        {
            // Returning false while suspended stops each removal from invalidating on its own.
            return !this.suspendLayout && base.ShouldInvalidateOnChildRemoved(child);
        }

        protected override void InvalidateLayout()
        {
            if (this.suspendLayout)
            {
                return;
            }

            // A pass that runs clears the flag and all counts, ending any batch still being
            // awaited.
            this.ResetCounters();
            base.InvalidateLayout();
        }

        protected override void InvalidateMeasure()
        {
            if (this.suspendLayout)
            {
                return;
            }

            this.ResetCounters();
            base.InvalidateMeasure();
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            if (this.suspendLayout)
            {
                return;
            }

            this.ResetCounters();
            base.LayoutChildren(x, y, width, height);
        }

        private void ResetCounters()
        {
            this.childrenCountToWait = 0;
            this.childrenAdded = 0;
            this.childrenRemains = 0;
            this.suspendLayout = false;
        }

        private void PrepareForChildrenAdds(int countToWait)
        {
            this.childrenCountToWait = countToWait;
            this.childrenAdded = 0;
            // childrenRemains keeps its previous value.
            this.suspendLayout = true;
        }

        private void PrepareForChildrenClear()
        {
            this.childrenCountToWait = 0;
            this.childrenRemains = this.Children.Count;
            // With no children present there is nothing to wait for, so the flag stays as it was.
            if (this.childrenRemains != this.childrenCountToWait)
            {
                this.suspendLayout = true;
            }
        }
    }
}
