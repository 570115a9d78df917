/*
 * Defines a view with no logic of its own that only carries two bindable properties, the
 * navigation parameter and a finishing command, both bound one time by default.
 */
using System.Windows.Input;
using Galralio.Core.ViewModels.Purchase;
using Galralio.Core.Navigation.Parameters;
using Xamarin.Forms;
using Galralio.Extensions.Forms;

namespace Galralio.Views.Pages.Purchase
{
	public class ThreeDSecureWebView: Xamarin.Forms.View
	{
		public ThreeDSecureNavParam Parameter { get => (ThreeDSecureNavParam)GetValue(ParameterProperty); set => SetValue(ParameterProperty, value); }
		public ICommand Finish3DSecureCommand { get => (ICommand)GetValue(Finish3DSecureCommandProperty); set => SetValue(Finish3DSecureCommandProperty, value); }
        /// <summary>
        /// With a OneTime default, a binding sets the value once when the binding context is
        /// applied and ignores later changes on the source.
        /// </summary>
        public static readonly BindableProperty ParameterProperty = BindableObjectExtensions.Create<ThreeDSecureNavParam, ThreeDSecureWebView>(nameof(Parameter), defaultBindingMode: BindingMode.OneTime);
    	public static readonly BindableProperty Finish3DSecureCommandProperty = BindableObjectExtensions.Create<ICommand, ThreeDSecureWebView>(nameof(Finish3DSecureCommand), defaultBindingMode: BindingMode.OneTime);
	}
}
