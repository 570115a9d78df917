/*
 * Finds the nearest CustomTabbedPage that encloses an element.
 */
using Galralio.Views.TabbedPage;
using Xamarin.Forms;

namespace Galralio.Extensions.TabbedPage
{
    public static class CustomTabbedPageExtension
    {
        /// <summary>
        /// Checks the element itself first and then each parent in turn. Returns null if no
        /// CustomTabbedPage is found before the root.
        /// </summary>
        public static CustomTabbedPage FindTabbedPageParent(this Element element)
        {
            while (element != null)
            {
                if (element is CustomTabbedPage customTabbedPage)
                {
                    return customTabbedPage;
                }

                element = element.Parent;
            }

            return null;
        }
    }
}
