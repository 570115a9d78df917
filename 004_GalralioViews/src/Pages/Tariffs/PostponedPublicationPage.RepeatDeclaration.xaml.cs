using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Views.Base;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Tariffs
{
	[PagePresentation(typeof(PostponedPublicationPageViewModel))]
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PostponedPublicationPage : TransparentToolbarContentPage<PostponedPublicationPageViewModel>
	{}
}
