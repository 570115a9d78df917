/*
 * Authorization page that, each time it appears, focuses the login entry when the view model has
 * no login text, and otherwise focuses the password entry.
 */
using Galralio.Core.Common.Formatters;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Authorization;

namespace Galralio.Views.Pages.Authorization
{
    [PagePresentation(typeof(AuthorizationIndividualByPasswordPageViewModel))]
    public partial class AuthorizationIndividualByPasswordPage
    {
        public AuthorizationIndividualByPasswordPage() : base(false)
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // A missing view model or login counts as empty, so focus falls to the login field.
            if(string.IsNullOrEmpty(ViewModel?.Login?.Value))
            {
                LoginEntryField.Focus();
                // Returning here keeps the password field from taking focus.
                return;
            }
            PasswordEntryField.Focus();
        }
    }
}
