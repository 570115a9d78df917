/*
 * Sets an item template that builds a new T for each item, either on an ItemsView or, through
 * BindableLayout, on an ordinary Layout<View>.
 */
using Xamarin.Forms;

namespace Galralio.Extensions.Forms
{
    public static class ItemsViewExtensions
    {
        public static void SetItemTemplate<T>(this ItemsView itemsView)
            where T : class
        {
            var template = new DataTemplate(typeof(T));
            itemsView.ItemTemplate = template;
        }
        
        /// <summary>
        /// Same template as above, but attached through BindableLayout, so the layout creates one T
        /// child per item of its ItemsSource.
        /// </summary>
        public static void SetItemTemplate<T>(this Layout<View> itemsView)
            where T : class
        {
            var template = new DataTemplate(typeof(T));
            BindableLayout.SetItemTemplate(itemsView, template);
        }
    }
}
