/*
 * Overlay page tied by its attribute to ReturnCallBackdropPageViewModel; constructing it only
 * loads its XAML layout.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Views.Base.Overlay;
using ReactiveUI;
using System.Reactive.Disposables;

namespace Galralio.Views.Pages.Tariffs
{
    [PagePresentation(typeof(ReturnCallBackdropPageViewModel))]
    public partial class ReturnCallBackdropPage : OverlayView<ReturnCallBackdropPageViewModel>
    {
        public ReturnCallBackdropPage()
        {
            // Creates the controls declared in the paired XAML markup.
            InitializeComponent();
        }
    }
}
