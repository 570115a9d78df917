/*
 * XAML code-behind page, linked by attribute to its view model, with a base page typed on that
 * view model.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.AccessRequest;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.AccessRequest
{
	[PagePresentation(typeof(SwitchOnLocationPageViewModel))]
	public partial class SwitchOnLocation : TransparentToolbarContentPage<SwitchOnLocationPageViewModel>
	{
		public SwitchOnLocation()
		{
			// Loads the markup-defined layout so that the page's controls exist.
			InitializeComponent ();
		}
	}
}
