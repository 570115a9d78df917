/*
 * Grid view that shows a difference and a description as text; each is a bindable property
 * registered with a change handler that writes the new value into its label, so bindings and
 * direct assignments both reach the display.
 */
using System.CodeDom.Compiler;
using Galralio.Extensions.Forms;
using Galralio.Views.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Tariffs.Items
{
	public partial class TariffInfoView : LightGrid
	{
		public TariffInfoView()
			=> InitializeComponent();

		public string Difference
		{
			get => (string)GetValue(DifferenceProperty);
			set => SetValue(DifferenceProperty, value);
		}

		/// <summary>
		/// The old value is ignored; the label just takes the latest text, null included.
		/// </summary>
		void DifferencePropertyChanged(string oldvalue, string newvalue)
			=> DifferenceLabel.Text = newvalue;

		public string Description
		{
			get => (string)GetValue(DescriptionProperty);
			set => SetValue(DescriptionProperty, value);
		}

		void DescriptionPropertyChanged(string oldvalue, string newvalue)
			=> DescriptionLabel.Text = newvalue;

		/// <summary>
		/// A static field has no instance, so a selector picks the handler of whichever view
		/// changed.
		/// </summary>
		public static readonly BindableProperty DifferenceProperty =
			BindableObjectExtensions.Create<string, TariffInfoView>(nameof(Difference), view => view.DifferencePropertyChanged, null, BindingMode.OneWay);

		public static readonly BindableProperty DescriptionProperty =
			BindableObjectExtensions.Create<string, TariffInfoView>(nameof(Description), view => view.DescriptionPropertyChanged, null, BindingMode.OneWay);
	}
}
