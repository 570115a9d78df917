/*
 * Code-behind for the purchase page that the attribute ties to ThreeDSecureViewModel; it passes
 * false to its base constructor and clears AddBottomSafeArea before loading its XAML.
 */
using Galralio.Core.ViewModels.Purchase;
using Galralio.Core.Navigation.Attributes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Reactive;
using System.Reactive.Linq;
using ReactiveUI.XamForms;
using ReactiveUI;
using System.Text.Json;
using System.Reactive.Subjects;

namespace Galralio.Views.Pages.Purchase
{
	[PagePresentation(typeof(ThreeDSecureViewModel))]
	public partial class ThreeDSecurePage
	{
		public ThreeDSecurePage()
            : base(false)
		{
			AddBottomSafeArea = false;
			InitializeComponent();
		}
	}
}
