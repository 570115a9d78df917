/*
 * Adds a boolean bindable property that works as a trigger: whenever its change callback runs, the
 * collection scrolls with animation to its first item.
 */
using Galralio.Extensions.Forms;
using Xamarin.Forms;

namespace Galralio.Views.Controls.ScrolledToCollectionView
{
    public class CollectionViewScrolledTo : CollectionViewForRefreshView
    {
        public static readonly BindableProperty ScrollToItemWithConfigProperty = BindableObjectExtensions.Create<bool, CollectionViewScrolledTo>("ScrollToItemWithConfig", c => c.OnScrollToItemWithConfigPropertyChanged);
        public bool ScrollToItemWithConfig
        {
            get => (bool) GetValue(ScrollToItemWithConfigProperty);
            set => SetValue(ScrollToItemWithConfigProperty, value);
        }

        private void OnScrollToItemWithConfigPropertyChanged(bool oldValue, bool newValue)
        {
            // The old and new values are ignored, so setting true or false both scroll; group
            // index -1 means item index 0 is not looked up inside a group.
            ScrollTo(0, -1, ScrollToPosition.Start,true);
        }
    }
}
