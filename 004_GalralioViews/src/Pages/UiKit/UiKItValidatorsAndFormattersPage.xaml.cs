/*
 * Code-behind for a toolbar page typed to UiKItValidatorsAndFormattersViewModel, which the
 * presentation attribute links to this page.
 */
using System.Reactive.Disposables;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.UiKit;
using Galralio.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.UiKit
{
    [PagePresentation(typeof(UiKItValidatorsAndFormattersViewModel))]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UiKItValidatorsAndFormattersPage : ToolbarContentPage<UiKItValidatorsAndFormattersViewModel>
    {
        public UiKItValidatorsAndFormattersPage() : base(false)
        {
            // Builds the controls declared in this page's XAML; it runs after the base constructor
            // has finished.
            InitializeComponent();
        }
    }
}
