/*
 * Lays out an optional Content view with a stack of PopupPage overlays drawn above it, and runs
 * each popup's lifecycle and animations as pages are pushed, inserted and removed. Two orders are
 * kept: _pages is the logical stack, last entry on top, guarded by a lock, while the child
 * collection is the visual order. The child collection is changed only after the lock is released,
 * because awaiting inside a lock is not allowed. The _isAppeared flag records whether the host is
 * showing: a popup added while it shows gets OnAppearing at once, and the rest get it from
 * SendAppearing. Covering and uncovering the top page sends pausing and resuming calls to the page
 * below.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Galralio.Views.Popup.Pages;
using Xamarin.Forms;

namespace Galralio.Views.Popup.Views
{
    public class PopupContainerView : Layout, IPopupContainer, IPopupContainerInfo
    {
        public static readonly BindableProperty TagProperty =
            BindableProperty.Create(
                nameof(Tag),
                typeof(string),
                typeof(PopupContainerView),
                default(string),
                BindingMode.TwoWay);

        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(
                nameof(Content),
                typeof(View),
                typeof(PopupContainerView),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: OnContentPropertyChanged);

        /// <summary>
        /// The logical popup stack, also used as the lock object for every change to it and to
        /// _isAppeared.
        /// </summary>
        private readonly List<PopupPage> _pages = new List<PopupPage>();

        private bool _isAppeared = false;

        public PopupContainerView()
        {
            IsClippedToBounds = true;
        }

        public string Tag
        {
            get => (string)GetValue(TagProperty);
            set => SetValue(TagProperty, value);
        }

        public View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        public IReadOnlyList<PopupPage> PopupStack => _pages;

        /// <summary>
        /// Assumes the Layout's Children is backed by an ObservableCollection&lt;Element&gt;; the
        /// cast provides the add, insert and remove calls used for Content and popups.
        /// </summary>
        private ObservableCollection<Element> InternalChildren => (ObservableCollection<Element>)Children;

        Size IPopupContainerInfo.ContainerSize => Bounds.Size;

        private static void OnContentPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var popupContainerPage = (PopupContainerView)bindable;
            var oldView = (View)oldValue;
            var newView = (View)newValue;
            popupContainerPage.UpdateContent(oldView, newView);
        }

        private void UpdateContent(View oldView, View newView)
        {
            if (oldView != null)
            {
                InternalChildren.Remove(oldView);
            }

            if (newView != null)
            {
                // Index 0 keeps Content behind any popup pages already added.
                InternalChildren.Insert(0, newView);
            }
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            if (Content != null)
            {
                // Content honours its layout options within the full area, while each popup is
                // given the whole rectangle directly.
                LayoutChildIntoBoundingRegion(Content, new Rectangle(x, y, width, height));
            }

            foreach (var page in _pages)
            {
                page.Layout(new Rectangle(x, y, width, height));
            }
        }

        public async Task InsertPopupPageBeforeAsync(PopupPage page, PopupPage before, bool animate = true)
        {
            bool isAppeared;
            lock (_pages)
            {
                if (page == null)
                {
                    throw new System.ArgumentNullException(nameof(page));
                }

                if (before == null)
                {
                    throw new System.ArgumentNullException(nameof(before));
                }

                var index = _pages.IndexOf(before);
                if (index < 0)
                {
                    throw new System.InvalidOperationException("There is not " + before.GetType().FullName + " page in PopupStack");
                }

                // Unlike PushPopupPageAsync, a page already in the stack is ignored rather than
                // rejected.
                if (_pages.Contains(page))
                {
                    return;
                }

                // Inserting at before's index places the new page directly beneath it; for stack
                // [A, B] with before B at index 1, the result is [A, page, B].
                _pages.Insert(index, page);
                isAppeared = _isAppeared;
            }

            if (isAppeared)
            {
                page.OnAppearing();
            }

            if (animate)
            {
                // Preparation runs before the page enters the visual tree, so the animation can
                // set the page's starting state before it is drawn.
                await page.PrepareAppearingAsync(this);
            }

            // before can be in _pages but not yet a child while its own push is still awaiting
            // PrepareAppearingAsync; in that case the page is appended.
            var beforeIndex = InternalChildren.IndexOf(before);
            if (beforeIndex < 0)
            {
                InternalChildren.Add(page);
            }
            else
            {
                InternalChildren.Insert(beforeIndex, page);
            }

            if (animate)
            {
                await page.AnimateAppearingAsync(this);
            }
        }

        public async Task PushPopupPageAsync(PopupPage page, bool animate = true)
        {
            PopupPage previousPage;
            bool isAppeared;
            lock (_pages)
            {
                if (page == null)
                {
                    throw new System.ArgumentNullException(nameof(page));
                }

                if (_pages.Contains(page))
                {
                    throw new System.InvalidOperationException(page.GetType().FullName + " page is already in PopupStack");
                }

                // The current top page, captured under the lock so it is the page this push
                // covers.
                previousPage = PopupStack.LastOrDefault();
                _pages.Add(page);
                isAppeared = _isAppeared;
            }

            // OnPausing comes before the new page appears and OnPaused after its animation
            // finishes, framing the covering transition.
            previousPage?.OnPausing();
            if (isAppeared)
            {
                page.OnAppearing();
            }

            if (animate)
            {
                await page.PrepareAppearingAsync(this);
            }

            InternalChildren.Add(page);

            if (animate)
            {
                await page.AnimateAppearingAsync(this);
            }

            previousPage?.OnPaused();
        }

        public Task RemovePopupPageAsync(PopupPage page, bool animate = true)
        {
            return RemovePopupPageAsync(page, true, animate);
        }

        public Task PopPopupPageAsync(bool animate = true)
        {
            lock (_pages)
            {
                return _pages.Any() ? RemovePopupPageAsync(_pages.Last(), animate) : Task.CompletedTask;
            }
        }

        public Task PopAllPopupPagesAsync(bool animate = true)
        {
            lock (_pages)
            {
                // ToList snapshots the stack because each removal changes _pages, and the nested
                // lock taken by each removal is allowed because C# locks are reentrant on the same
                // thread. Passing false skips every resume notification, and all removals run
                // together under WhenAll.
                return _pages.Any()
                    ? Task.WhenAll(_pages.ToList().Select(p => RemovePopupPageAsync(p, false, animate)).Reverse())
                    : Task.CompletedTask;
            }
        }

        private async Task RemovePopupPageAsync(PopupPage page, bool notifyPreviousPage, bool animate)
        {
            PopupPage previousPage = null;
            lock (_pages)
            {
                if (page == null)
                {
                    throw new System.ArgumentNullException(nameof(page));
                }

                int index = _pages.IndexOf(page);

                if (index < 0)
                {
                    throw new System.InvalidOperationException("There is not " + page.GetType().FullName + " page in PopupStack");
                }

                // Only removing the top page of a stack of two or more uncovers another page; for
                // [A, B, C], removing C resumes B, while removing B or A notifies nobody.
                if (notifyPreviousPage && index > 0 && index == PopupStack.Count - 1)
                {
                    previousPage = PopupStack[index - 1];
                }

                // The page leaves the logical stack before animating, so PopupStack no longer
                // lists it, though it stays a visible child until AnimateDisappearingAsync
                // finishes.
                _pages.Remove(page);
            }

            previousPage?.OnResuming();
            page.OnDisappearing();

            if (animate)
            {
                await page.AnimateDisappearingAsync(this);
            }

            InternalChildren.Remove(page);

            if (animate)
            {
                await page.FinalizeDisappearingAsync(this);
            }

            previousPage?.OnResumed();
        }

        public void SendAppearing()
        {
            lock (_pages)
            {
                // Repeated calls are ignored, so pages that have already appeared are not sent
                // OnAppearing again here.
                if (_isAppeared)
                {
                    return;
                }

                _isAppeared = true;

                foreach (var popupPage in _pages)
                {
                    popupPage.OnAppearing();
                }
            }
        }

        public void SendDisappearing()
        {
            lock (_pages)
            {
                if (!_isAppeared)
                {
                    return;
                }

                _isAppeared = false;

                foreach (var popupPage in _pages)
                {
                    popupPage.OnDisappearing();
                }
            }
        }
    }
}
