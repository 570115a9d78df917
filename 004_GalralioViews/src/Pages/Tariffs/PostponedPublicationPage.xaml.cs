/*
 * Declares the XAML-backed page for PostponedPublicationPageViewModel, marked with
 * PagePresentation and built on the generic transparent-toolbar base page.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Tariffs;

[PagePresentation(typeof(PostponedPublicationPageViewModel))]
public partial class PostponedPublicationPage : TransparentToolbarContentPage<PostponedPublicationPageViewModel>
{
    public PostponedPublicationPage()
    {
        // Loads the page's XAML markup; without this call the declared content is never created.
        InitializeComponent();
    }
}
