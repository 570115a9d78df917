/*
 * Backs a XAML resource dictionary whose entries are declared in markup.
 */
using Xamarin.Forms;

namespace Galralio.Views.Styles
{
	public partial class NewStyleResources : ResourceDictionary
	{
		public NewStyleResources()
		{
			// Loads the markup's entries; without this call the dictionary stays empty.
			InitializeComponent();
		}
	}
}
