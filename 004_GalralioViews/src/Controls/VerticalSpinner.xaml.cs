/*
 * Turns a CollectionView into a spinner whose selected item is the one at the vertical center.
 * Each Scrolled event pushes the center index into a subject, which selects that item right away
 * and, after scrolling pauses, snaps the list to center on it. In the other direction, changes to
 * the items, visibility, selection, size, parent or binding context scroll the view back to center
 * on the current SelectedItem. Selection changes are marked with _isScrolling and give haptic
 * feedback.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Forms.Xaml;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.Extensions;
using Galralio.Core.Common.Logger;
using ReactiveUI;

namespace Galralio.Views.Controls
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class VerticalSpinner : Xamarin.Forms.CollectionView
    {
        /// <summary>
        /// Set to true only while SetSelectedItem runs; SelectedItemChangedWhenNoScrolling returns
        /// early when it sees true.
        /// </summary>
        private bool _isScrolling = false;

        /// <summary>
        /// Receives the CenterItemIndex of each Scrolled event.
        /// </summary>
        private readonly Subject<int> _centerItemIndexSubject = new Subject<int>();

        public VerticalSpinner ()
        {
            InitializeComponent ();

            // Both pipelines ignore the first index reported. Every later index updates the
            // selection right away. The throttled second pipeline then calls Scroll to snap that
            // item to the center.
            _centerItemIndexSubject.Skip(1).ObserveOn(RxApp.MainThreadScheduler).Subscribe(SetSelectedItem);
            _centerItemIndexSubject.Skip(1).ThrottleMs(500).ObserveOn(RxApp.MainThreadScheduler).Subscribe(Scroll);
            this.WhenAnyValue(a => a.ItemsSource).Subscribe(ItemsSourceChanged);
            // Rx Throttle acts on a visibility change only after 500 ms pass with no further
            // change.
            this.WhenAnyValue(a => a.IsVisible).Throttle(TimeSpan.FromMilliseconds(500)).ObserveOn(RxApp.MainThreadScheduler).Subscribe(VisibleChanged);
            this.WhenAnyValue(a => a.SelectedItem).ThrottleMs(500).ObserveOn(RxApp.MainThreadScheduler).Subscribe(SelectedItemChangedWhenNoScrolling);
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            SelectedItemChanged(SelectedItem);
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();

            SelectedItemChanged(SelectedItem);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            SelectedItemChanged(SelectedItem);
        }

        private void VisibleChanged(bool isVisible) 
        {
            ScrollToSelected();
        }

        private void ScrollToSelected()
        {
            SelectedItemChanged(SelectedItem);
        }

        private void ItemsSourceChanged(IEnumerable itemsSource)
        {
            SelectedItemChanged(SelectedItem);
        }

        private void SelectedItemChangedWhenNoScrolling(object selectedItem)
        {
            if(_isScrolling)
            {
                return;
            }
            SelectedItemChanged(SelectedItem);
        }
        
        private void SelectedItemChanged(object selectedItem)
        {
            // With nothing selected the spinner scrolls to index 1. Scroll then selects that item
            // if there are at least two items.
            if(selectedItem == null)
            {
                Scroll(1);
                return;
            }
            var index = ItemsSource.GetPosition(selectedItem);
            // -1 means the item is not in ItemsSource, so the view is left where it is.
            if(index == -1)
            {
                return;
            }
            Scroll(index);
        }

        private void Scroll(int itemIndex)
        {
            // -1 is the group index; the item is centered in the view.
            ScrollTo(itemIndex, -1, Xamarin.Forms.ScrollToPosition.Center);
            SetSelectedItem(itemIndex);
        }

        private void SetSelectedItem(int itemIndex)
        {
            try
            {
                _isScrolling = true;
                // For example, Count 3 with index 3 returns without selecting anything. The
                // finally block still resets _isScrolling.
                if(ItemsSource.Count() <= itemIndex)
                {
                    return;
                }
                var selectedItem = ItemsSource.ElementAt(itemIndex);
                // Returning here avoids reassigning an unchanged selection and firing the haptic
                // feedback again.
                if(this.SelectedItem == selectedItem)
                {
                    return;
                }
                this.SelectedItem = selectedItem;
                Core.HProvider.Shared.HapticFeedbackLongPress();
            }
            catch(Exception ex)
            {
                this.Logger().Error(ex, "Error setting selected item");
            }
            finally
            {
                _isScrolling = false;
            }
        }

        private void VerticalSpinner_OnScrolled(object sender, Xamarin.Forms.ItemsViewScrolledEventArgs e)
        {
            // With no items there is no index to select, so nothing is published.
            if(ItemsSource == null)
            {
                return;
            }
            _centerItemIndexSubject.OnNext(e.CenterItemIndex);
        }
    }
}
