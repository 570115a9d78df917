/*
 * Code-behind that keeps the bound view model when the binding context changes, turns off carousel
 * looping, and maps left and right swipes to the view model's next and previous onboarding
 * commands.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Garage;
using Galralio.Views.Base;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Garage
{
	[PagePresentation(typeof(MyCarsOnboardingViewModel))]
	public partial class MyCarsOnboarding
	{
		MyCarsOnboardingViewModel _viewModel;
		
		public MyCarsOnboarding() : base(false)
		{
			AddBottomSafeArea = false;
			InitializeComponent();
		}

		protected override void OnBindingContextChanged()
		{

			// Cleared first so that a binding context of another type leaves both swipe handlers
			// doing nothing.
			_viewModel = null;
			
			base.OnBindingContextChanged();

			if (!(BindingContext is MyCarsOnboardingViewModel viewModel))
			{
				return;
			}
			
			_viewModel = viewModel;
			OnboardingsCarouselView.Loop = false;
		}

		void OnSwipeLeft(object sender, EventArgs e)
		{
			_viewModel?.NextOnboardingCommand?.Execute(null);
		}

		void OnSwipeRight(object sender, EventArgs e)
		{
			_viewModel?.PreviousOnboardingCommand?.Execute(null);
		}
	}
}
