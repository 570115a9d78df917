/*
 * Code-behind for a XAML resource dictionary whose entries come from its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Styles.UiKit.Styles
{
    public partial class HButtonStyleResources : ResourceDictionary
    {
        public HButtonStyleResources()
        {
            // Loads the entries declared in the markup; without this call the dictionary stays
            // empty.
            InitializeComponent();
        }
    }
}
