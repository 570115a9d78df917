/*
 * Declares a page paired with UiKitDescriptionsViewModel through its PagePresentation attribute,
 * whose constructor builds the XAML-defined content.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.UiKit;

namespace Galralio.Views.Pages.UiKit;

[PagePresentation(typeof(UiKitDescriptionsViewModel))]
public partial class UiKitDescriptionsPage
{
    public UiKitDescriptionsPage() : base(false)
    {
        InitializeComponent();
    }
}
