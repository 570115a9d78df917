/*
 * Page for choosing a brand whose content slides along with a switch's pan gesture; tapping the
 * search label turns on the view model's search mode, sends a brand filter search clickstream
 * event, then focuses the search entry after a short delay.
 */
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Views.Base;
using System;
using System.Threading.Tasks;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Search
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [PagePresentation(typeof(SelectBrandPageViewModel))]
    public partial class SelectBrandPage : ToolbarContentPage<SelectBrandPageViewModel>
    {
        public SelectBrandPage()
            : base(false)
        {
            InitializeComponent();

            _switch.SwitchPanUpdate += (sender, e) =>
            {
                // Moves the content opposite to the pan, offset by the reference and margin:
                // TranslateX 10, xRef 5, margin 8 gives TranslationX -23.
                _content.TranslationX = -(e.TranslateX + e.xRef + _switch.HorizontalSwitchMargin);
            };
        }

        void OnSearchLabelTapper(object sender, EventArgs e)
        {
            SetSearchModeAsync()
                .FireAndForget(false);
        }

        async Task SetSearchModeAsync()
        {
            // Without a view model nothing happens: no mode change, no event and no focus.
            if (ViewModel == null)
                return;

            ViewModel.IsSearchMode = true;

            ClickstreamProvider
                .Instance
                .Send(new LorvitraFilterSearchV0(
                    "brand"));

            // The entry is focused only 250 ms after search mode is set.
            await Task.Delay(250);

            SearchEntry.Focus();
        }
    }
}
