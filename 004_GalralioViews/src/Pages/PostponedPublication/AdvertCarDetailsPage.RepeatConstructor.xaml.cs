/*
 * Supplies the parameterless constructor of the car details page, a partial class built on the
 * transparent-toolbar page base typed to AdvertCarDetailsPageViewModel, which loads the page's
 * compiled XAML layout.
 */
using CommunityToolkit.Mvvm.Messaging;
using Galralio.Common.Helpers;
using Galralio.Core.Common;
using Galralio.Core.Services;
using Galralio.Core.ViewModels.Search.Items;
using Galralio.Extensions;
using Galralio.Messages;
using Galralio.Services;
using Galralio.Views.Base;
using Galralio.Views.Controls;
using Galralio.Views.Pages.Search;
using ReactiveUI;
using Syncfusion.SfPicker.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TransparentToolbarContentPage = Galralio.Views.Base.TransparentToolbarContentPage<Galralio.Core.ViewModels.PostponedPublication.AdvertCarDetailsPageViewModel>;

namespace Galralio.Views.Pages.PostponedPublication
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AdvertCarDetailsPage : TransparentToolbarContentPage
	{
		public AdvertCarDetailsPage()
		{
			// Builds the elements declared in XAML; any named elements stay null until this call
			// has run, so code touching them must come after it.
			InitializeComponent();
		}
	}
}
