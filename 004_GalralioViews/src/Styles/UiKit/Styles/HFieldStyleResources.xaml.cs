/*
 * Resource dictionary whose entries are loaded from its paired XAML markup at construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Styles.UiKit.Styles
{
	public partial class HFieldStyleResources : ResourceDictionary
	{
		public HFieldStyleResources()
		{
			InitializeComponent();
		}
	}
}
