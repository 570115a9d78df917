/*
 * Keeps only the selected tab's page visible in a CustomTabbedPage by setting the other pages'
 * native views to Gone. Before CurrentPage changes, the PropertyChanging handler hides the
 * outgoing page, and after the change the PropertyChanged override shows the incoming one. When
 * the renderer is attached to a window, a posted pass sets the visibility of every page. The
 * PropertyChanging subscription follows the element through OnElementChanged and is removed in
 * Dispose.
 */
using System.ComponentModel;
using Android.Content;
using Galralio.Views.TabbedPage;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Galralio.Views.TabbedPage.CustomTabbedPage), typeof(Galralio.Droid.Renderers.CustomTabbedPageRenderer))]

namespace Galralio.Droid.Renderers
{
    public class CustomTabbedPageRenderer : Xamarin.Forms.Platform.Android.PageRenderer
    {
        public CustomTabbedPageRenderer(Context context) : base(context)
        {

        }

        /// <summary>
        /// Null when no element is set, which the helper methods check.
        /// </summary>
        private CustomTabbedPage TabbedPage =>(CustomTabbedPage)Element;

        protected override void OnElementChanged(ElementChangedEventArgs<Page> e)
        {
            base.OnElementChanged(e);
            // Moves the PropertyChanging subscription from the old element to the new one so only
            // the bound page is observed.
            if (e.OldElement != null)
            {
                e.OldElement.PropertyChanging -= this.OnElementPropertyChanging;
            }

            if (e.NewElement != null)
            {
                e.NewElement.PropertyChanging += this.OnElementPropertyChanging;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Element != null)
            {
                Element.PropertyChanging -= this.OnElementPropertyChanging;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// PropertyChanging fires before the new value is stored, so CurrentPage here is still the
        /// page being left.
        /// </summary>
        private void OnElementPropertyChanging(object sender, Xamarin.Forms.PropertyChangingEventArgs e)
        {
            string propertyName = e.PropertyName;
            if (propertyName == nameof(TabbedPage.CurrentPage))
            {
                HideCurrentPage();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            string propertyName = e.PropertyName;
            if (propertyName == nameof(TabbedPage.CurrentPage))
            {
                ShowCurrentPage();
            }
        }

        /// <summary>
        /// Posting defers the pass until the view's message queue runs it, after the attach has
        /// completed.
        /// </summary>
        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            Post(UpdatePagesVisibility);
        }

        private void ShowCurrentPage()
        {
            ChangePageVisibility(TabbedPage?.CurrentPage, true);
        }

        private void HideCurrentPage()
        {
            ChangePageVisibility(TabbedPage?.CurrentPage, false);
        }

        private void UpdatePagesVisibility()
        {
            if (TabbedPage == null)
            {
                return;
            }

            var pages = TabbedPage.GetAllPages();

            foreach (var page in pages)
            {
                // Each page becomes Visible only if it is the current page; with three pages and
                // the second one selected, the first and third become Gone.
                ChangePageVisibility(page, TabbedPage.CurrentPage == page);
            }
        }

        /// <summary>
        /// Gone also removes the view from layout, and pages that have no renderer yet are skipped.
        /// </summary>
        private void ChangePageVisibility(Page page, bool visible)
        {
            var renderer = page?.GetRenderer();

            if (renderer == null)
            {
                return;
            }

            renderer.View.Visibility = visible
                ? Android.Views.ViewStates.Visible
                : Android.Views.ViewStates.Gone;
        }
    }
}
