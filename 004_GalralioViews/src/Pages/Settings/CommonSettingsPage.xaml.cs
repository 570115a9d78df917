/*
 * Settings page tied to CommonSettingsPageViewModel and presented for three route strings through
 * its PagePresentation attribute.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Settings;
using Galralio.Views.Base;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Settings;

[PagePresentation(typeof(CommonSettingsPageViewModel), new[] { "settings", "settings/userProfile", "telegram-guide" })]
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class CommonSettingsPage : ToolbarContentPage<CommonSettingsPageViewModel>
{
	public CommonSettingsPage() : base(false)
	{
		// Builds the layout from XAML compiled at build time.
		InitializeComponent();
	}
}
