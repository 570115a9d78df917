/*
 * Keeps a Picker's selection in step with an attached SafeSelectedItem value. When that value
 * changes it is pushed into SelectedItem. A non-null user selection is copied back into it.
 * Whenever the binding context, ItemsSource or the items of an observable ItemsSource change,
 * Refresh reapplies the stored value if the items now contain it. A selection bound before its
 * item exists therefore takes effect once the item appears.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using Xamarin.Forms;

namespace Galralio.Views.Controls.Behaviors
{
    public class SafeSelectedItemBehavior : Behavior<Picker>
    {
        /// <summary>
        /// Registered with Picker as the declaring type, a null default and one-way binding.
        /// </summary>
        public static BindableProperty SafeSelectedItemProperty = BindableProperty.CreateAttached("SafeSelectedItem",
            typeof(object), typeof(Picker), null, BindingMode.OneWay);

        /// <summary>
        /// Must equal the name registered for SafeSelectedItemProperty, because
        /// Bindable_PropertyChanged compares property names against it.
        /// </summary>
        private const string PropertyName = "SafeSelectedItem";
        /// <summary>
        /// Only one picker is tracked; attaching this instance to another picker overwrites the
        /// reference.
        /// </summary>
        private Picker _Picker;
        /// <summary>
        /// The collection currently subscribed, kept so its handler can be removed when ItemsSource
        /// is replaced or on detach.
        /// </summary>
        private INotifyCollectionChanged _NotifyCollectionChanged;

        public static object GetSafeSelectedItem(BindableObject view)
        {
            return view.GetValue(SafeSelectedItemProperty);
        }

        public static void SetSafeSelectedItem(BindableObject view, object value)
        {
            view.SetValue(SafeSelectedItemProperty, value);
        }

        protected override void OnDetachingFrom(Picker bindable)
        {
            _Picker.BindingContextChanged -= Picker_BindingContextChanged;
            _Picker.PropertyChanged -= Bindable_PropertyChanged;
            _Picker.SelectedIndexChanged -= _Picker_SelectedIndexChanged;

            if (_NotifyCollectionChanged != null)
            {
                _NotifyCollectionChanged.CollectionChanged -= NotifyCollectionChanged_CollectionChanged;
            }

            base.OnDetachingFrom(bindable);
        }

        protected override void OnAttachedTo(Picker bindable)
        {
            base.OnAttachedTo(bindable);

            _Picker = bindable;
            _Picker.BindingContextChanged += Picker_BindingContextChanged;
            _Picker.PropertyChanged += Bindable_PropertyChanged;
            _Picker.SelectedIndexChanged += _Picker_SelectedIndexChanged;
        }

        private void _Picker_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A null selection is not written back, so clearing the picker leaves the stored value
            // in place.
            if (_Picker.SelectedItem != null)
            {
                SetSafeSelectedItem(_Picker, _Picker.SelectedItem);
                Refresh();
            }
        }

        private void Picker_BindingContextChanged(object sender, System.EventArgs e)
        {
            AttachINotifyCollectionChangedHandler();
            Refresh();
        }

        private void Bindable_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ItemsSource")
            {
                AttachINotifyCollectionChangedHandler();
                Refresh();
            }
            else if (e.PropertyName == PropertyName)
            {
                // Setting the attached value raises PropertyChanged under its name, so a new bound
                // value goes straight to SelectedItem even if it is not in the items; Refresh then
                // checks membership on later changes.
                _Picker.SelectedItem = GetSafeSelectedItem(_Picker);
            }
        }

        private void NotifyCollectionChanged_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Refresh();
        }

        private void AttachINotifyCollectionChangedHandler()
        {
            // Unsubscribes from the previous collection first, so a replaced ItemsSource no longer
            // triggers refreshes.
            if (_NotifyCollectionChanged != null)
            {
                _NotifyCollectionChanged.CollectionChanged -= NotifyCollectionChanged_CollectionChanged;
            }

            if (_Picker.ItemsSource is INotifyCollectionChanged notifyCollection)
            {
                _NotifyCollectionChanged = notifyCollection;
                _NotifyCollectionChanged.CollectionChanged += NotifyCollectionChanged_CollectionChanged;
            }
        }

        private void Refresh()
        {
            var selectedValue = GetSafeSelectedItem(_Picker);
            // With nothing stored, the picker's current selection is left untouched.
            if (selectedValue == null)
            {
                return;
            }

            // For example, with item X stored and an empty observable ItemsSource, nothing
            // happens. Once X is added, CollectionChanged calls Refresh and SelectedItem becomes
            // X. The Equals check skips reassigning an item that is already selected.
            if (_Picker.ItemsSource != null && _Picker.ItemsSource.Contains(selectedValue) &&
                !selectedValue.Equals(_Picker.SelectedItem))
            {
                _Picker.SelectedItem = selectedValue;
            }
        }
    }
}
