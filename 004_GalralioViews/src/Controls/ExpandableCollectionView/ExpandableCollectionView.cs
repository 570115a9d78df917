/*
 * A CollectionView whose rows are built by the template selector and whose items bind to the
 * BindingContext's Items property.
 */
using Galralio.Views.Controls.ExpandableCollectionView.Items;
using Xamarin.Forms;

namespace Galralio.Views.Controls.ExpandableCollectionView
{
	public class ExpandableCollectionView : CollectionView
	{
		public ExpandableCollectionView()
		{
			ItemTemplate = new ExpandableCollectionViewDataTemplateSelector();
			this.SetBinding(ItemsSourceProperty, "Items");
		}
	}
}
