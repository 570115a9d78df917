/*
 * Backs a XAML-defined resource dictionary whose markup is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Galralio.Views.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChecksStyleResources : ResourceDictionary
    {
        public ChecksStyleResources()
        {
            // Loads the paired XAML so its resources exist once constructed.
            InitializeComponent();
        }
    }
}
