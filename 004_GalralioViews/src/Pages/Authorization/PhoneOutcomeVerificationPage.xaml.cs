/*
 * Declares a page linked by its PagePresentation attribute to
 * PhoneOutcomeVerificationPageViewModel, deriving from the generic toolbar content page.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Authorization;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Authorization;

[PagePresentation(typeof(PhoneOutcomeVerificationPageViewModel))]
public partial class PhoneOutcomeVerificationPage : ToolbarContentPage<PhoneOutcomeVerificationPageViewModel>
{
    public PhoneOutcomeVerificationPage() : base(false)
    {
        // Builds the controls declared in this page's matching XAML markup.
        InitializeComponent();
    }
}
