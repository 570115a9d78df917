/*
 * Pairs two wheel controls from the XAML, FromWheel and ToWheel, with bindable item lists and
 * selections. Item lists flow one way: a change to FromItems or ToItems replaces that wheel's
 * ItemsSource. Selections flow both ways. A user pick on a wheel writes FromSelected or
 * ToSelected, which the binding can carry back to its source, and a selection set from outside is
 * pushed into the matching wheel. The two wheels follow the same pattern and share no state.
 */
using System.Collections.Generic;
using Galralio.Core.ViewModels.Common;
using Galralio.Extensions.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FromToWheelControl : Grid
    {
        public static readonly BindableProperty FromItemsProperty = BindableObjectExtensions.Create<IEnumerable<SelectableItemVm>, FromToWheelControl>(nameof(FromItems), v => v.OnFromItemsPropertyChanged, null, BindingMode.OneWay);

        public static readonly BindableProperty ToItemsProperty = BindableObjectExtensions.Create<IEnumerable<SelectableItemVm>, FromToWheelControl>(nameof(ToItems), v => v.OnToItemsPropertyChanged, null, BindingMode.OneWay);

        /// <summary>
        /// Declared two-way so that a selection made on the wheel can be written back to whatever
        /// the property is bound to, unlike the one-way item lists.
        /// </summary>
        public static readonly BindableProperty FromSelectedProperty = BindableObjectExtensions.Create<SelectableItemVm, FromToWheelControl>(nameof(FromSelected), v => v.OnFromSelectedPropertyChanged, null, BindingMode.TwoWay);

        public static readonly BindableProperty ToSelectedProperty = BindableObjectExtensions.Create<SelectableItemVm, FromToWheelControl>(nameof(ToSelected), v => v.OnToSelectedPropertyChanged, null, BindingMode.TwoWay);

        public IEnumerable<SelectableItemVm> FromItems
        {
            get => (IEnumerable<SelectableItemVm>)GetValue(FromItemsProperty);
            set => SetValue(FromItemsProperty, value);
        }

        public IEnumerable<SelectableItemVm> ToItems
        {
            get => (IEnumerable<SelectableItemVm>)GetValue(ToItemsProperty);
            set => SetValue(ToItemsProperty, value);
        }

        public SelectableItemVm FromSelected
        {
            get => (SelectableItemVm)GetValue(FromSelectedProperty);
            set => SetValue(FromSelectedProperty, value);
        }

        public SelectableItemVm ToSelected
        {
            get => (SelectableItemVm)GetValue(ToSelectedProperty);
            set => SetValue(ToSelectedProperty, value);
        }

        public FromToWheelControl()
        {
            // The named wheels are only assigned by InitializeComponent, so the handlers must be
            // attached after it.
            InitializeComponent();

            FromWheel.SelectionChanged += FromWheelSelectionChanged;
            ToWheel.SelectionChanged += ToWheelSelectionChanged;
        }

        private void FromWheelSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The as cast gives null when the wheel's selection is cleared or is not a
            // SelectableItemVm, so the property is then set to null.
            FromSelected = FromWheel.SelectedItem as SelectableItemVm;
        }

        private void ToWheelSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ToSelected = ToWheel.SelectedItem as SelectableItemVm;
        }

        #region Private methods

        private void OnFromItemsPropertyChanged(object sender, IEnumerable<SelectableItemVm> e)
        {
            FromWheel.ItemsSource = FromItems;
        }

        private void OnToItemsPropertyChanged(object sender, IEnumerable<SelectableItemVm> e)
        {
            ToWheel.ItemsSource = ToItems;
        }

        private void OnFromSelectedPropertyChanged(object sender, SelectableItemVm e)
        {
            // Reads the property rather than the argument. Setting the wheel here can raise
            // SelectionChanged, which writes the same item back into FromSelected.
            FromWheel.SelectedItem = FromSelected;
        }

        private void OnToSelectedPropertyChanged(object sender, SelectableItemVm e)
        {
            ToWheel.SelectedItem = ToSelected;
        }

        #endregion
    }
}
