/*
 * CollectionView subclass that adds no behaviour of its own.
 */
using Xamarin.Forms;

namespace Galralio.Views.Controls
{
    public class CollectionViewWithoutScroll : CollectionView
    {
        public CollectionViewWithoutScroll()
        {
        }
    }
}
