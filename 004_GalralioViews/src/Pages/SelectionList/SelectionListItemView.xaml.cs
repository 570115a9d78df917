/*
 * Code-behind for a XAML view whose markup is compiled at build time.
 */
using Xamarin.Forms.Xaml;


namespace Galralio.Views.Pages.SelectionList;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SelectionListItemView
{
	public SelectionListItemView()
	{
		// Builds the controls declared in the paired XAML markup.
		InitializeComponent();
	}
}
