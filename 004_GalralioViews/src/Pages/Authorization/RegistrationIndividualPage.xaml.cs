/*
 * Xamarin.Forms page for individual registration, tied to its view model through the presentation
 * attribute, that puts the cursor in the phone number field whenever it appears.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Authorization;
using Galralio.Views.Base;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Authorization;

[PagePresentation(typeof(RegistrationIndividualPageViewModel))]
public partial class RegistrationIndividualPage : ToolbarContentPage<RegistrationIndividualPageViewModel>
{
    public RegistrationIndividualPage() : base(false)
    {
        InitializeComponent();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        // Runs after the base handler, so the phone field takes focus each time the page becomes
        // visible.
        PhoneNumberEntry.Focus();
    }
}
