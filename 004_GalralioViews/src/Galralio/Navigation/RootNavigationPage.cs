/*
 * Navigation page that is built either empty or with a start page.
 */
using Xamarin.Forms;

namespace Galralio.Navigation
{
    public class RootNavigationPage : NavigationPage
    {
        public RootNavigationPage(Page startPage) : base(startPage)
        {
        }

        public RootNavigationPage()
        {

        }
    }
}
