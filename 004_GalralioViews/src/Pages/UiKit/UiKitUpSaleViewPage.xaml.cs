/*
 * Code-behind for a compiled-XAML toolbar page typed to UiKitUpSaleViewModel, marked with
 * PagePresentation and an empty string array.
 */
namespace Galralio.Views.Pages.UiKit;

using Base;
using Core.Navigation.Attributes;
using Core.ViewModels.UiKit;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

[XamlCompilation(XamlCompilationOptions.Compile)]
[PagePresentation(typeof(UiKitUpSaleViewModel), new string[] { })]
public partial class UiKitUpSaleViewPage : ToolbarContentPage<UiKitUpSaleViewModel> 
{
    public UiKitUpSaleViewPage() : base(false)
    {
        // Builds the controls declared in this page's XAML, so they exist before anything else
        // uses them.
        InitializeComponent();
    }
}
