/*
 * Code-behind for a XAML view whose constructor only loads its markup.
 */
using Galralio.Views.Controls;

namespace Galralio.Views.Pages.Subscriptions.Items;

public partial class PostponedInfoView : LightGrid
{
	public PostponedInfoView()
	{
		InitializeComponent();
	}
}
