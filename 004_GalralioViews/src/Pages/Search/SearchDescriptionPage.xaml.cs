/*
 * When the bound view model changes, this page sets the state of its expander from that view
 * model's flag.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search;
using Galralio.Views.Base;
using Galralio.Views.Controls;
using Galralio.Views.Toolbar;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Search
{
    [PagePresentation(typeof(SearchDescriptionPageViewModel))]
    public partial class SearchDescriptionPage
    {
		public SearchDescriptionPage()	: base(false)
        {
			InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // A null view model leaves the expander as it was.
            if (ViewModel is not null)
            {
                // If the flag is true, the expander opens and is disabled, and its arrow is
                // hidden. If the flag is false, it closes and can be toggled.
                AutotekaExpander.IsExpanded = ViewModel.OnlyAutotekaInfo;
                AutotekaExpander.IsEnabled = !ViewModel.OnlyAutotekaInfo;
                AutotekaExpanderArrow.IsVisible = AutotekaExpander.IsEnabled;
            }
        }
    }
}
