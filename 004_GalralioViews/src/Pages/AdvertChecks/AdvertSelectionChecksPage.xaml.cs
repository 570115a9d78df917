/*
 * Code-behind for a XAML page, tied to AdvertSelectionChecksPageVm by its PagePresentation
 * attribute.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Checks.Advert;

namespace Galralio.Views.Pages.AdvertChecks
{
	[PagePresentation(typeof(AdvertSelectionChecksPageVm))]
	public partial class AdvertSelectionChecksPage
	{
		public AdvertSelectionChecksPage()
		{
			// Builds the controls declared in this page's XAML markup.
			InitializeComponent();
		}
	}
}
