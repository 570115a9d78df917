/*
 * Page tied to AuthorizationIndividualPageViewModel through the PagePresentation attribute; it
 * loads its XAML layout and puts keyboard focus on the password entry whenever it appears.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Views.Base;
using Galralio.Core.ViewModels.Authorization;

namespace Galralio.Views.Pages.Authorization
{
    [PagePresentation(typeof(AuthorizationIndividualPageViewModel))]
    public partial class AuthorizationIndividualPage : ToolbarContentPage<AuthorizationIndividualPageViewModel>
    {

        public AuthorizationIndividualPage() : base(false)
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Placed after the base call, so focus is set each time the page is shown.
            PasswordEntryControl.Focus();
        }
    }
}
