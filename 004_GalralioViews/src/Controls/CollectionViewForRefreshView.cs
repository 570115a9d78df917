/*
 * Collection view that, off Android, reserves a header that grows to 50 units on iOS while
 * refreshing, and scrolls to the first item when refreshing starts. IsRefreshing is one-way, so
 * the view only reflects the state.
 */
using Galralio.Extensions.Forms;
using Xamarin.Essentials;
using Xamarin.Forms;
using static Galralio.Extensions.Forms.BindableObjectExtensions;

namespace Galralio.Views.Controls
{
    /// <summary>
    /// CollectionView ignores refresh control on iOS due of a bug
    /// https://github.com/xamarin/Xamarin.Forms/issues/9078
    /// this control should be used instead and do not set IsVisible to a header.
    /// </summary>
    public class CollectionViewForRefreshView : CollectionView
    {
        public CollectionViewForRefreshView()
        {
            if (DeviceInfo.Platform == DevicePlatform.Android)
                return;

            // On non-Android platforms a zero-height header exists from construction.
            Header = new BoxView { HeightRequest = 0 };
        }

        public static readonly BindableProperty IsRefreshingProperty = BindableObjectExtensions.Create<bool, CollectionViewForRefreshView>(nameof(IsRefreshing),
            c => new BindablePropertyChangedHandler<bool>(c.OnIsRefreshingChanged), false, BindingMode.OneWay);

        public bool IsRefreshing
        {
            get => (bool)GetValue(IsRefreshingProperty);
            set => SetValue(IsRefreshingProperty, value);
        }

        private void OnIsRefreshingChanged(bool oldvalue, bool newvalue)
        {
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                // Shows a 50-unit header while refreshing; clearing it afterwards also removes the
                // initial zero-height header.
                Header = newvalue ? new BoxView { HeightRequest = 50 } : null;
            }

            if (newvalue)
            {
                // Brings the top item into view each time a refresh begins.
                ScrollTo(0, position: ScrollToPosition.Start);
            }
        }
    }
}
