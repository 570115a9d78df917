/*
 * Code-behind for a view subclassing LightGrid, whose layout comes from XAML compiled at build
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls.ExpandableCollectionView.Items
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GroupHeaderItemView : LightGrid
    {
        public GroupHeaderItemView()
        {
            // Loads the elements declared in the matching XAML; without this call the view stays
            // empty.
            InitializeComponent();
        }
    }
}
