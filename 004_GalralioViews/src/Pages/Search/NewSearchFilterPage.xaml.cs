/*
 * Runs the search filter page and, when ShowTooltips turns true, a guided tour that highlights
 * page views in three groups shown one after another. The constructor binds ShowTooltips to the
 * same-named path of the page's BindingContext, and changes reach UpdateCurrentHighlight, which
 * starts ShowTooltipsAsync without awaiting it. Each group awaits HighlightElementsAsync, then
 * looks the views up again and stops the tour if none are found or a skip cleared ShowTooltips.
 * SetKeyboardCompensation separately resizes a grid row when the keyboard height changes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Galralio.Core.Analytics;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.Resources;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Rg;
using Galralio.Rg.Manager;
using Galralio.Rg.ViewFactory;
using Galralio.Views.Base;
using Splat;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Search
{
    [PagePresentation(typeof(NewSearchFilterPageViewModel))]
    public partial class NewSearchFilterPage : ToolbarContentPage<NewSearchFilterPageViewModel>
    {
        bool _showingTooltips;

        public NewSearchFilterPage()
            : base(false)
        {
            InitializeComponent();
            // Binds to the ShowTooltips path of the BindingContext, so a change in the bound
            // source reaches the page's bindable property.
            this.SetBinding(ShowTooltipsProperty, nameof(ShowTooltips));
        }

        public bool ShowTooltips
        {
            get => (bool)GetValue(ShowTooltipsProperty);
            set => SetValue(ShowTooltipsProperty, value);
        }

        protected override void SetKeyboardCompensation(double height)
        {
            // Space the bottom buttons row already covers is subtracted: a 300 keyboard with an 80
            // row gives 220, and a keyboard no taller than the row gives 0.
            KeyboardCompensationRow.Height = height > BottomButtonsRow.Height ? height - BottomButtonsRow.Height : 0;
        }

        /// <summary>
        /// Only a change to true starts the tour; a change to false starts nothing here.
        /// </summary>
        void UpdateCurrentHighlight(bool oldValue, bool newValue)
        {
            // The task is not awaited, so the caller returns before any tooltip is shown.
            if (newValue)
                ShowTooltipsAsync().FireAndForget();
        }

        async Task ShowTooltipsAsync()
        {
            // The views are looked up only after this half-second wait.
            await Task.Delay(500);
            
            IReadOnlyList<View> views = GetHighlightViews();

            // With no views, no group is shown and ShowTooltips keeps its value.
            if (views == null)
                return;

            try
            {
                _showingTooltips = true;

                await views.HighlightElementsAsync(
                    X.PasswordBottomHintTooltip(),
                    h =>
                    {
                        h.ShowShadow = false; 
                        h.BackgroundColor = Color.FromHex("#CC0D1218");
                        h.HighlightColor = Color.Transparent;
                        h.ClearCanvas = true;
                    },
                    onNextClicked: stepNumber =>
                    {
                        // The scroll task is not awaited; step 4 scrolls to AutotekaGrid, any
                        // other step targets the page itself.
                        ScrollView.ScrollToAsync(stepNumber == 4 ? AutotekaGrid : this);
                    },
                    onSkipClicked: () =>
                    {
                        // Clearing ShowTooltips here is what the checks after each group read to
                        // end the tour.
                        ShowTooltips = false;
                    });

                // The views are looked up again before each group. A null result, or a skip that
                // cleared ShowTooltips, stops the remaining groups.
                views = GetHighlightViews();

                if (views == null || !ShowTooltips)
                    return;

                var needScroll = ScrollView.GetAbsoluteBounds().Height < AutotekaGrid.Y;

                needScroll = false;

                await views.HighlightElementsAsync(
                    X.PriceDeviationTooltip(),
                    h =>
                    {
                        h.ShowShadow = false;
                        h.BackgroundColor = Color.FromHex("#CC0D1218");
                        h.HighlightColor = Color.Transparent;
                        h.ClearCanvas = true;
                    },
                    onNextClicked: stepNumber =>
                    {
                        // Brings SellerTypeLabel into view before the final group starts.
                        ScrollView.ScrollToAsync(SellerTypeLabel);
                    },
                    onPreviousClicked: stepNumber =>
                    {
                        if (needScroll)
                            ScrollView.ScrollToAsync(AutotekaGrid);
                    },
                    onSkipClicked: () =>
                    {
                        ShowTooltips = false;
                    });

                views = GetHighlightViews();

                if (views == null || !ShowTooltips)
                    return;

                // The final group passes no onNextClicked, so its steps do no scrolling on Next.
                await views.HighlightElementsAsync(
                    X.SellerTypeTooltip(),
                    h =>
                    {
                        h.ShowShadow = false;
                        h.BackgroundColor = Color.FromHex("#CC0D1218");
                        h.HighlightColor = Color.Transparent;
                        h.ClearCanvas = true;
                    },
                    onPreviousClicked: stepNumber =>
                    {
                        if (needScroll)
                            ScrollView.ScrollToAsync(SellerTypeLabel);
                    },
                    onSkipClicked: () =>
                    {
                        ShowTooltips = false;
                    });
            }
            finally
            {
            }
        }
    }
}
