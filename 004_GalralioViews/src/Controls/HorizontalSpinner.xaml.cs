/*
 * Binds the spinner's items to the view model's Items once a spinner view model becomes its
 * binding context; any other context leaves ItemsSource untouched.
 */
using Galralio.Core.ViewModels.Common.Spinner;
using Xamarin.Forms;

namespace Galralio.Views.Controls
{
    public partial class HorizontalSpinner
    {
        public HorizontalSpinner() => InitializeComponent();

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BindingContext is not SpinnerViewModel)
                return;

            // OneTime reads Items when bound and ignores later change notifications for the Items
            // property.
            SetBinding(ItemsSourceProperty, new Binding(nameof(SpinnerViewModel.Items), BindingMode.OneTime));
        }
    }
}
