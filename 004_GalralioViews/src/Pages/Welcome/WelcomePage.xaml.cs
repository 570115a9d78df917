/*
 * Shows the welcome page for its view model and keeps its bottom row as tall as the display's
 * bottom safe area while the page is shown.
 */
using Galralio.Common.Helpers;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Welcome;
using Galralio.Views.Base;
using System;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Welcome
{
    [PagePresentation(typeof(WelcomePageViewModel))]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WelcomePage : BaseContentPage<WelcomePageViewModel>
    {
        public WelcomePage()
        {
            InitializeComponent();

            // The handler sets the row height only when the display changes, not at construction.
            DisplayHelper.Changed += OnDisplayHelperChanged;
        }

        protected override void OnDisappearing()
        {
            // Detaching from the static event stops it from keeping this page alive.
            DisplayHelper.Changed -= OnDisplayHelperChanged;
            base.OnDisappearing();
        }

        private void OnDisplayHelperChanged(object sender, EventArgs e)
        {
            BottomRow.Height = DisplayHelper.BottomSafeArea;
        }

        protected override bool OnBackButtonPressed() => false;
    }
}
