/*
 * Declares the page that the PagePresentation attribute pairs with
 * AutotekaCarPreCheckDescriptionPageViewModel under the key "autotekaCarPreCheckDescription",
 * built on the generic ToolbarContentPage for that view model.
 */
using System.Reactive;
using System.Reactive.Disposables;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.Markup;
using ReactiveUI;
using ReactiveUI.XamForms;
using Splat;
using DynamicData;
using Galralio.Views.Base;
using Galralio.Core.ViewModels.Search;
using Galralio.Core.Navigation.Attributes;



namespace Galralio.Views.Pages.Search {
	[PagePresentation(typeof(AutotekaCarPreCheckDescriptionPageViewModel), "autotekaCarPreCheckDescription")]
	public partial class AutotekaCarPreCheckDescriptionPage : ToolbarContentPage<AutotekaCarPreCheckDescriptionPageViewModel> {
		public AutotekaCarPreCheckDescriptionPage() {
			// Builds the controls declared in the page's XAML, so any code placed here that
			// touches named elements has to come after this call.
			InitializeComponent();
		}
	}
}
