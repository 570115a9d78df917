/*
 * Backs a XAML-defined resource dictionary, loading its entries when constructed.
 */
using Xamarin.Forms;

namespace Galralio.Views.Styles;

public partial class OldColorResources : ResourceDictionary
{
public OldColorResources ()
	{
		// Without this call, none of the XAML entries get added.
		this.InitializeComponent();
	}
}
