/*
 * Page tied to UiKitChipsViewModel by the PagePresentation attribute, built on the toolbar content
 * page base and laid out in XAML.
 */
using Galralio.Common.Helpers;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.UiKit;
using Galralio.Views.Base;
using Galralio.Views.Controls;
using Galralio.Views.Controls.ToggleControl;
using Galralio.Views.Toolbar;
using ReactiveUI.XamForms;
using System.Reactive.Linq;

namespace Galralio.Views.Pages.UiKit;

[PagePresentation(typeof(UiKitChipsViewModel), new string[] { })]
public partial class UiKitChipsPage : ToolbarContentPage<UiKitChipsViewModel>
{
    public UiKitChipsPage() : base(false)
    {
        // Builds the controls declared in the page's XAML, so they exist only after this call.
        InitializeComponent();
    }
}
