/*
 * Xamarin.Forms code-behind for a toolbar page that the PagePresentation attribute pairs with
 * PostponedPublicationTariffPageViewModel; it only loads the page's XAML.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Views.Base;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Tariffs;

[PagePresentation(typeof(PostponedPublicationTariffPageViewModel))]
public partial class PostponedPublicationTariffPage : ToolbarContentPage<PostponedPublicationTariffPageViewModel>
{
    public PostponedPublicationTariffPage() : base(false)
    {
        // Builds the controls declared in the XAML markup.
        InitializeComponent();
    }
}
