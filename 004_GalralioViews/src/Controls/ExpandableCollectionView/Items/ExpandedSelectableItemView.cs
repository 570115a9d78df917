/*
 * Code-behind for a XAML view compiled at build time; the constructor loads its markup through
 * InitializeComponent.
 */
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls.ExpandableCollectionView.Items
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ExpandedSelectableItemView
	{
		public ExpandedSelectableItemView()
		{
			InitializeComponent();
		}
	}
}
