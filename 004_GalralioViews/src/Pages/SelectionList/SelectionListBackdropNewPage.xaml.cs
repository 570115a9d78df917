/*
 * Code-behind for a XAML page tagged with its view model type; its constructor only loads the
 * markup.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.SelectionList;

namespace Galralio.Views.Pages.SelectionList
{
	[PagePresentation(typeof(SelectionListBackdropNewPageViewModel))]
	public partial class SelectionListBackdropNewPage
	{
		public SelectionListBackdropNewPage()
		{
			// Builds the markup-declared controls; code touching them must come after this call.
			InitializeComponent();
		}
	}
}
