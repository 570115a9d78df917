/*
 * Code-behind for a grid view whose XAML layout is compiled at build time and built when the view
 * is constructed.
 */
using Galralio.Core.ViewModels.Controls.ExpandedCollectionView;
using Galralio.Views.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls.ExpandableCollectionView.Items
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HeaderExpandedItemView : LightGrid
    {
        public HeaderExpandedItemView()
        {
            // Builds the child elements declared in the XAML, so later code in this class can use
            // them only after this call.
            InitializeComponent();
        }
    }
}
