/*
 * Hosts one ordinary Page with a popup overlay above it and passes every popup stack operation to
 * an owned PopupContainerView. The constructor adds the container view once. Whenever the bindable
 * Page property changes, the hosted page is inserted at child index 0, so the overlay stays later
 * in the child order than the page. Appearing and disappearing are relayed to the container view
 * so its popups receive their lifecycle calls, and the back button is offered to the popup layer
 * before the hosted page.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Galralio.Extensions.Popup;
using Galralio.Views.Popup.Views;
using Xamarin.Forms;

namespace Galralio.Views.Popup.Pages
{
    public class PopupContainerPage : Page, IPopupContainer
    {
        public static readonly BindableProperty TagProperty =
            BindableProperty.Create(
                nameof(Tag),
                typeof(string),
                typeof(PopupContainerPage),
                default(string),
                BindingMode.TwoWay);

        public static readonly BindableProperty PageProperty =
            BindableProperty.Create(
                nameof(Page),
                typeof(Page),
                typeof(PopupContainerPage),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: OnPagePropertyChanged);

        private readonly PopupContainerView _popupContainerView;

        public PopupContainerPage()
        {
            // InputTransparent keeps the overlay itself from taking touches, so input falls
            // through to the hosted page. CascadeInputTransparent false leaves the popup pages
            // inside the overlay able to receive input.
            _popupContainerView = new PopupContainerView
            {
                InputTransparent = true,
                CascadeInputTransparent = false
            };
            InternalChildren.Add(_popupContainerView);
        }

        public string Tag
        {
            get => (string)GetValue(TagProperty);
            set => SetValue(TagProperty, value);
        }

        public Page Page
        {
            get => (Page)GetValue(PageProperty);
            set => SetValue(PageProperty, value);
        }

        public IReadOnlyList<PopupPage> PopupStack => _popupContainerView.PopupStack;

        /// <summary>
        /// Chains to the parameterless constructor first, so the overlay already exists when
        /// setting Page triggers ChangePage.
        /// </summary>
        public PopupContainerPage(Page page)
            : this()
        {
            Page = page;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _popupContainerView.SendAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _popupContainerView.SendDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            // The popup extension gets the first chance; if it reports the press as handled,
            // neither the hosted page nor the base page is asked.
            if (this.HandleBackButton())
            {
                return true;
            }

            // With no hosted page, the base Page handling decides.
            return Page?.SendBackButtonPressed() ?? base.OnBackButtonPressed();
        }

        private static void OnPagePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var popupContainerPage = (PopupContainerPage)bindable;
            var oldPage = (Page)oldValue;
            var newPage = (Page)newValue;
            popupContainerPage.ChangePage(oldPage, newPage);
        }

        /// <summary>
        /// The old page is removed before the new one is inserted at index 0, which keeps it below
        /// the popup overlay; a null on either side just skips that step.
        /// </summary>
        private void ChangePage(Page oldPage, Page newPage)
        {
            if (oldPage != null)
            {
                InternalChildren.Remove(oldPage);
            }

            if (newPage != null)
            {
                InternalChildren.Insert(0, newPage);
            }
        }

        public Task InsertPopupPageBeforeAsync(PopupPage page, PopupPage before, bool animate = true)
        {
            return _popupContainerView.InsertPopupPageBeforeAsync(page, before, animate);
        }

        public Task PopAllPopupPagesAsync(bool animate = true)
        {
            return _popupContainerView.PopAllPopupPagesAsync(animate);
        }

        public Task PopPopupPageAsync(bool animate = true)
        {
            return _popupContainerView.PopPopupPageAsync(animate);
        }

        public Task PushPopupPageAsync(PopupPage page, bool animate = true)
        {
            return _popupContainerView.PushPopupPageAsync(page, animate);
        }

        public Task RemovePopupPageAsync(PopupPage page, bool animate = true)
        {
            return _popupContainerView.RemovePopupPageAsync(page, animate);
        }
    }
}
