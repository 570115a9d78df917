/*
 * Declares a car adverts list control made only of bindable properties and two plain settings,
 * with no layout or drawing of its own. Header and Footer views are kept on the control's binding
 * context in two places: their change callback and OnBindingContextChanged both call
 * UpdateHeaderFooterBindingContext. That method clears the replaced view's context and hands the
 * current one to the new view. IsAtTop defaults to OneWayToSource, so the control writes the value
 * out to its bound source instead of reading it.
 */
using Galralio.Core.ViewModels.Common;
using Galralio.Extensions.Forms;
using Xamarin.Forms;

namespace Galralio.Views.Controls
{
    public class CarAdvertsListView : View
    {
        public static readonly BindableProperty CarAdvertsProperty = BindableObjectExtensions.Create<CarAdvertsViewModel, CarAdvertsListView>(
            nameof(CarAdverts));

        public CarAdvertsViewModel CarAdverts
        {
            get => (CarAdvertsViewModel)GetValue(CarAdvertsProperty);

            set => SetValue(CarAdvertsProperty, value);
        }

        public static readonly BindableProperty BigItemProperty = BindableObjectExtensions.Create<bool, CarAdvertsListView>(
            nameof(BigItem),
            defaultValue: false);

        public bool BigItem
        {
            get => (bool)GetValue(BigItemProperty);

            set => SetValue(BigItemProperty, value);
        }

        /// <summary>
        /// With OneWayToSource, setting IsAtTop on the control updates the bound source, but
        /// changes on the source never flow back into the control.
        /// </summary>
        public static readonly BindableProperty IsAtTopProperty = BindableObjectExtensions.Create<bool, CarAdvertsListView>(
            nameof(IsAtTop),
            defaultBindingMode: BindingMode.OneWayToSource,
            defaultValue: true);

        public bool IsAtTop
        {
            get => (bool)GetValue(IsAtTopProperty);

            set => SetValue(IsAtTopProperty, value);
        }

        public static readonly BindableProperty NeedScrollToTopProperty = BindableObjectExtensions.Create<bool, CarAdvertsListView>(
            nameof(NeedScrollToTop),
            defaultValue: false);

        public bool NeedScrollToTop
        {
            get => (bool)GetValue(NeedScrollToTopProperty);

            set => SetValue(NeedScrollToTopProperty, value);
        }

        /// <summary>
        /// OneTime means a binding is read once when the context is applied, so later source
        /// changes do not swap the header. The callback gets the old and new view on each change.
        /// </summary>
        public static readonly BindableProperty HeaderProperty = BindableObjectExtensions.Create<View, CarAdvertsListView>(
            nameof(Header),
            c => c.UpdateHeaderFooterBindingContext,
            defaultBindingMode: BindingMode.OneTime);

        public View Header
        {
            get => (View)GetValue(HeaderProperty);

            set => SetValue(HeaderProperty, value);
        }


        public static readonly BindableProperty FooterProperty = BindableObjectExtensions.Create<View, CarAdvertsListView>(
            nameof(Footer),
            c => c.UpdateHeaderFooterBindingContext,
            defaultBindingMode: BindingMode.OneTime);

        public View Footer
        {
            get => (View)GetValue(FooterProperty);

            set => SetValue(FooterProperty, value);
        }

        public static readonly BindableProperty ShowHeaderWhenEmptyProperty = BindableObjectExtensions.Create<bool, CarAdvertsListView>(
            nameof(ShowHeaderWhenEmpty), defaultBindingMode: BindingMode.OneTime);

        public bool ShowHeaderWhenEmpty
        {
            get => (bool)GetValue(ShowHeaderWhenEmptyProperty);

            set => SetValue(ShowHeaderWhenEmptyProperty, value);
        }

        public static readonly BindableProperty ShowFooterWhenEmptyProperty = BindableObjectExtensions.Create<bool, CarAdvertsListView>(
            nameof(ShowFooterWhenEmpty), defaultBindingMode: BindingMode.OneTime);

        public bool ShowFooterWhenEmpty
        {
            get => (bool)GetValue(ShowFooterWhenEmptyProperty);

            set => SetValue(ShowFooterWhenEmptyProperty, value);
        }

        public static readonly BindableProperty PaddingProperty = BindableObjectExtensions.Create<Thickness, CarAdvertsListView>(
            nameof(Padding),
            defaultValue: new Thickness());

        public Thickness Padding
        {
            get => (Thickness)GetValue(PaddingProperty);

            set => SetValue(PaddingProperty, value);
        }

        /// <summary>
        /// These are plain CLR properties rather than bindable ones, so they raise no change
        /// notification and cannot be targets of bindings.
        /// </summary>
        public int DroidScrollPositionId { get; set; }

        public int DroidScrollPositionOffset { get; set; }


        public static readonly BindableProperty IsEditingProperty = BindableObjectExtensions.Create<bool, CarAdvertsListView>(
            nameof(IsEditing));

        public bool IsEditing
        {
            get => (bool)GetValue(IsEditingProperty);

            set => SetValue(IsEditingProperty, value);
        }

        public static readonly BindableProperty IsRefreshableProperty = BindableObjectExtensions.Create<bool, CarAdvertsListView>(
            nameof(IsRefreshable),
            defaultValue: true);

        public bool IsRefreshable
        {
            get => (bool)GetValue(IsRefreshableProperty);

            set => SetValue(IsRefreshableProperty, value);
        }

        public static readonly BindableProperty SingleItemProperty = BindableObjectExtensions.Create<bool, CarAdvertsListView>(
            nameof(SingleItem));

        public bool SingleItem
        {
            get => (bool)GetValue(SingleItemProperty);

            set => SetValue(SingleItemProperty, value);
        }

        /// <summary>
        /// Hides the inherited method with new, making measure invalidation callable from outside
        /// the class. Calls made through a base-typed reference bypass this member.
        /// </summary>
        public new void InvalidateMeasure()
        {
            base.InvalidateMeasure();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Passing null as the old value hands the fresh context to Header and Footer without
            // clearing anything. Without these calls, views assigned before the context changed
            // would keep the earlier one.
            UpdateHeaderFooterBindingContext(null, Header);
            UpdateHeaderFooterBindingContext(null, Footer);
        }

        /// <summary>
        /// Example: replacing header A with header B while the context is C sets A's context to
        /// null and B's to C. When called from OnBindingContextChanged, only the new view is
        /// touched.
        /// </summary>
        private void UpdateHeaderFooterBindingContext(View oldValue, View newValue)
        {
            if (oldValue != null)
            {
                // Detaching the replaced view stops it from keeping a reference to this control's
                // data after it leaves.
                oldValue.BindingContext = null;
            }

            // The assignment is skipped when the view already holds this exact context, and also
            // when the view is null, for example an unset Footer.
            if (newValue != null && newValue.BindingContext != BindingContext)
            {
                newValue.BindingContext = BindingContext;
            }
        }
    }
}
