/*
 * Code-behind for a garage photos page, tied to its view model by the PagePresentation attribute
 * and built on the generic toolbar base page.
 */
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Garage;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.Resources;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Garage
{
	[PagePresentation(typeof(MyCarPhotosPageViewModel))]
	public partial class MyCarPhotosPage : ToolbarContentPage<MyCarPhotosPageViewModel>
	{
		public MyCarPhotosPage() : base(false)
		{
			// Loads the controls declared in the page's XAML.
			InitializeComponent();
		}
    }
}
