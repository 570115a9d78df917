/*
 * A Xamarin.Forms page for the vibration view model whose XAML-wired handlers forward click and
 * long-press haptic requests to Core.HProvider.Shared, or vibrate the device through
 * Xamarin.Essentials.
 */
using System.Diagnostics.CodeAnalysis;
using Galralio.Core.Navigation.Attributes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.UiKit
{
	[PagePresentation(typeof(Core.ViewModels.UiKit.UiKitVibrationViewModel))]
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	public partial class UiKitVibrationViewPage : Base.ToolbarContentPage<Core.ViewModels.UiKit.UiKitVibrationViewModel>
	{
		public UiKitVibrationViewPage() : base(false)
		{
			// Loads the XAML, which attaches the handlers below.
			InitializeComponent();
		}


		private void HapticFeedbackClick(object sender, System.EventArgs e)
		{
			Core.HProvider.Shared.HapticFeedbackClick();
		}
		
		private void HapticFeedbackLongPress(object sender, System.EventArgs e)
		{
			Core.HProvider.Shared.HapticFeedbackLongPress();
		}
		
		private void VibrationClicked(object sender, System.EventArgs e)
		{
			// Without a duration argument, Xamarin.Essentials uses its default vibration length.
			Xamarin.Essentials.Vibration.Vibrate();
		}
		
    }
}
