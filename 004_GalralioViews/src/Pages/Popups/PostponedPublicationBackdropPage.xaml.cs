/*
 * Code-behind for an overlay page, tied to PostponedPublicationBackdropPageViewModel through both
 * its generic base class and the attribute.
 */
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Popups;
using Galralio.Views.Base.Overlay;

namespace Galralio.Views.Pages.Popups;

[PagePresentation(typeof(PostponedPublicationBackdropPageViewModel))]
public partial class PostponedPublicationBackdropPage : OverlayView<PostponedPublicationBackdropPageViewModel>
{
    public PostponedPublicationBackdropPage()
    {
        // Builds the controls declared in the matching XAML; named elements stay unset until this
        // call runs.
        InitializeComponent();
    }
}
