/*
 * Shows the password-creation page for its view model and puts keyboard focus on the password
 * entry each time the page appears.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Authorization;
using Galralio.Views.Base;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Authorization;

[PagePresentation(typeof(CreatePasswordPageViewModel))]
public partial class CreatePasswordPage : ToolbarContentPage<CreatePasswordPageViewModel>
{
    public CreatePasswordPage() : base(false)
    {
        // Builds the XAML-defined controls, including the PasswordEntry that OnAppearing focuses.
        InitializeComponent();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        PasswordEntry.Focus();
    }
}
