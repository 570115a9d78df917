using Galralio.Extensions.Forms;
using ReactiveUI;
using Xamarin.Forms;
using static Galralio.Extensions.Forms.BindableObjectExtensions;

namespace Galralio.Views.Controls
{
    /// <summary>
    /// Rendering views inside a ListView does not actually use ReactiveUI ViewLocator
    /// and therefore damaging the likelihood of View/ViewModel to be cast correctly.
    /// This control should be used as an alternative.
    /// </summary>
    public class ContentViewFor<TViewModel> : ContentView, IViewFor<TViewModel> where TViewModel : class
    {
        public static readonly BindableProperty ViewModelProperty = BindableObjectExtensions.Create<TViewModel, ContentViewFor<TViewModel>>(nameof(ViewModel),
            view => new BindablePropertyChangedHandler<TViewModel>(view.OnViewModelChanged), default(TViewModel), BindingMode.OneWay);

        public TViewModel ViewModel
        {
            get => (TViewModel)GetValue(ViewModelProperty);
            set => SetValue(ViewModelProperty, value);
        }

        object IViewFor.ViewModel { get => ViewModel; set => ViewModel = value as TViewModel; }

        /// <summary>
        /// A ListView cell sets BindingContext directly, so it is copied into ViewModel here. A
        /// context of another type becomes null.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            ViewModel = BindingContext as TViewModel;
        }

        /// <summary>
        /// The view model is fed back into BindingContext so bindings follow ViewModel. Setting the
        /// same value again does not loop.
        /// </summary>
        private void OnViewModelChanged(TViewModel oldValue, TViewModel newValue)
        {
            BindingContext = newValue;
        }
    }
}
