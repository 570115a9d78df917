/*
 * A Xamarin.Forms resource dictionary whose constructor loads the entries declared in its
 * companion XAML.
 */
using Xamarin.Forms;

namespace Galralio.Views.Styles
{
    public partial  class ThemeStyleResources : ResourceDictionary
    {
        public ThemeStyleResources()
        {
            InitializeComponent();
        }
    }
}
