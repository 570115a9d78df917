/*
 * Code-behind for a compiled XAML page, tagged through its attribute with
 * ImpossibleToLogInPageViewModel.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Authorization.Popups;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Authorization.Popups;

[PagePresentation(typeof(ImpossibleToLogInPageViewModel))]
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ImpossibleToLogInPage
{
	public ImpossibleToLogInPage()
	{
		// Builds the page's elements from its XAML.
		this.InitializeComponent();
	}
}
