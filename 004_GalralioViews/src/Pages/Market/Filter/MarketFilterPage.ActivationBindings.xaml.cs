/*
 * Binds the market filter page's controls to its view model while the page is active. The
 * constructor creates the XAML controls, then registers three activation blocks: engine volume
 * buttons, engine power controls and the action buttons. Each binding is added to its block's
 * disposables, so it is removed on deactivation and made again on the next activation.
 */
using System.Reactive.Disposables;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Market.Filter;
using Galralio.Utils.Extensions;
using Galralio.Views.Base;
using ReactiveUI;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Market.Filter;

[XamlCompilation(XamlCompilationOptions.Compile)]
[PagePresentation(typeof(MarketFilterPageViewModel))]
public partial class MarketFilterPage : ToolbarContentPage<MarketFilterPageViewModel>
{
	public MarketFilterPage()
	{
		// Creates the named controls that the binding expressions below refer to.
		this.InitializeComponent();
		{
			this.WhenActivated
				(
					disposables =>
					{
						// The last argument takes the command from the current EngineVolume
						// object, so replacing EngineVolume also swaps the button's command.
						this.OneWayBind(this.ViewModel, vm => vm.EngineVolume, v => v.ArrowButton.Command, x => x.TapCommand)
							.DisposeWith(disposables);
						this.OneWayBind(this.ViewModel, vm => vm.EngineVolume, v => v.ClearButton.Command, x => x.ClearCommand)
							.DisposeWith(disposables);
						// Only the arrow button gets its enabled state from EngineVolume here; the
						// clear button's IsEnabled is not bound.
						this.OneWayBind(this.ViewModel, vm => vm.EngineVolume, v => v.ArrowButton.IsEnabled, x => x.IsEnabled)
							.DisposeWith(disposables);
					});
		}
		{
			this.WhenActivated
				(
					disposables =>
					{
						this.OneWayBind(this.ViewModel, vm => vm.PowerEngine, v => v.ValueLabel.Text, x => x.Title)
							.DisposeWith(disposables);
						this.OneWayBind(this.ViewModel, vm => vm.PowerEngine, v => v.ValueEntry.Placeholder, x => x.Placeholder)
							.DisposeWith(disposables);
						// This is the only two-way binding: typing in the entry writes
						// PowerEngine.Value, and changes to Value update the entry.
						this.Bind(this.ViewModel, vm => vm.PowerEngine.Value, v => v.ValueEntry.Text)
							.DisposeWith(disposables);
						this.OneWayBind(this.ViewModel, vm => vm.PowerEngine, v => v.ValueArrowButton.Command, x => x.TapCommand)
							.DisposeWith(disposables);
						this.OneWayBind(this.ViewModel, vm => vm.PowerEngine, v => v.ValueClearButton.Command, x => x.ClearCommand)
							.DisposeWith(disposables);
						this.OneWayBind(this.ViewModel, vm => vm.PowerEngine, v => v.ValueFrame.IsEnabled, x => x.IsEnabled)
							.DisposeWith(disposables);
					});
		}
		{
			this.WhenActivated
				(
					disposables =>
					{
						this.OneWayBind(this.ViewModel, vm => vm.TestRequestsMessageCommand, v => v.TestRequestsMessageButton.Command)
							.DisposeWith(disposables);
						// Shows the test-requests button only while the filter is blocked.
						this.OneWayBind(this.ViewModel, vm => vm.IsFilterBlocked, v => v.TestRequestsMessageButton.IsVisible)
							.DisposeWith(disposables);
						this.OneWayBind(this.ViewModel, vm => vm.AuthorizeCommand, v => v.AuthorizeButton.Command)
							.DisposeWith(disposables);
						// Shows the authorize button only while IsDemo is true.
						this.OneWayBind(this.ViewModel, vm => vm.IsDemo, v => v.AuthorizeButton.IsVisible)
							.DisposeWith(disposables);
						this.OneWayBind(this.ViewModel, vm => vm.ApplyText, v => v.ApplyButton.Text)
							.DisposeWith(disposables);
						this.OneWayBind(this.ViewModel, vm => vm.ApplyCommand, v => v.ApplyButton.Command)
							.DisposeWith(disposables);
					});
		}
	}
}
