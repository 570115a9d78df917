/*
 * Code-behind for a toolbar page tied to UserAgreementPageVm through its PagePresentation
 * attribute, which passes each appearance to its WebView.
 */
using Galralio.Core.ViewModels.Support;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Support
{
    [Galralio.Core.Navigation.Attributes.PagePresentation(typeof(UserAgreementPageVm))]
    public partial class UserAgreementPage : ToolbarContentPage<UserAgreementPageVm>
    {
        public UserAgreementPage() : base(false)
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            // The WebView is notified before the base page handles appearing.
            WebView.OnAppearing();

            base.OnAppearing();
        }
    }
}
