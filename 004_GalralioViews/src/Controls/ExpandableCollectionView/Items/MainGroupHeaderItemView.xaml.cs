/*
 * Code-behind for a header item view derived from LightGrid; its constructor only loads the XAML
 * layout through InitializeComponent.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using Galralio.Core.ViewModels.Controls.ExpandedCollectionView;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls.ExpandableCollectionView.Items
{
    public partial class MainGroupHeaderItemView : LightGrid
    {
        public MainGroupHeaderItemView()
        {
            InitializeComponent();
        }
    }
}
