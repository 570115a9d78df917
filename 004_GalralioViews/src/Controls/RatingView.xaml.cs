/*
 * Shows a sequence of Evaluate items as the generated children of a stack layout, and outlines the
 * whole control with a danger-colored border while it is in an error state. Both bindable
 * properties default to two-way binding. Their change handlers pass each new value straight on to
 * the layout or the border effect, so the view keeps no state of its own.
 */
using System.Collections;
using System.Collections.Generic;

using Xamarin.Forms;

using Galralio.Core.Common;
using Galralio.Core.ViewModels.Popups;
using Galralio.Effects;
using Galralio.Extensions.Forms;

namespace Galralio.Views.Controls
{
    public partial class RatingView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableObjectExtensions.Create<IEnumerable<Evaluate>, RatingView>(
            nameof(ItemsSource),
            v => v.OnItemsSourcePropertyChanged,
            defaultBindingMode: BindingMode.TwoWay
        );

        public static readonly BindableProperty IsErrorProperty = BindableObjectExtensions.Create<bool, RatingView>(
            nameof(IsError),
            v => v.OnIsErrorPropertyChanged,
            defaultBindingMode: BindingMode.TwoWay
        );

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public bool IsError
        {
            get => (bool)GetValue(IsErrorProperty);
            set => SetValue(IsErrorProperty, value);
        }

        public RatingView() =>
            InitializeComponent();

        /// <summary>
        /// The old value is ignored, and the stack layout is simply pointed at the new sequence.
        /// </summary>
        private void OnItemsSourcePropertyChanged(IEnumerable<Evaluate> oldvalue, IEnumerable<Evaluate> newvalue) =>
            BindableLayout.SetItemsSource(RatingStackLayout, newvalue);

        /// <summary>
        /// Clearing the error sets a transparent border instead of detaching the effect, so each
        /// toggle only swaps the color.
        /// </summary>
        private void OnIsErrorPropertyChanged(bool oldvalue, bool newvalue) =>
            BorderEffect.SetBorderColor(this, newvalue ? CoreColors.BorderDanger : Color.Transparent);
    }
}
