/*
 * Code-behind for a XAML-compiled resource dictionary, filled from its paired markup on
 * construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OldStyleResources : ResourceDictionary
    {
        public OldStyleResources()
        {
            // Loads the resources declared in the XAML; without this call the dictionary stays
            // empty.
            InitializeComponent();
        }
    }
}
