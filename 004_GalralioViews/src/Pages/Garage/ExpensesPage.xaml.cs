/*
 * Code-behind page tied to ExpensesPageViewModel by its attribute and generic base, with its UI
 * built from XAML.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Garage;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Garage
{
	[PagePresentation(typeof(ExpensesPageViewModel), new string[] { })]
	public partial class ExpensesPage : ToolbarContentPage<ExpensesPageViewModel>
	{
		public ExpensesPage() : base(false)
		{
			// Loads the controls declared in the XAML markup; without this call the page has no
			// content.
			InitializeComponent();
		}
	}
}
