/*
 * Fades in the menu bar's background as the root scroll view scrolls down, reaching full opacity
 * at a fixed scroll distance.
 */
using Galralio.Common.Helpers;
using System;
using Xamarin.Forms;
using Galralio.Core.Enums;
using Galralio.Core.ViewModels.UiKit;
using Galralio.Views.Base;
using PagePresentationAttribute = Galralio.Core.Navigation.Attributes.PagePresentationAttribute;

namespace Galralio.Views.Pages.UiKit
{
    [PagePresentation(typeof(UiKitHeadersViewModel))]
    public partial class UiKitHeadersPage : TransparentToolbarContentPage<UiKitHeadersViewModel>
    {
        /// <summary>
        /// Scroll offset at which the bar becomes fully opaque.
        /// </summary>
        private readonly double _defaultHeight = 950d - DisplayHelper.DefaultHeightTabBar - DisplayHelper.TopSafeArea;

        public UiKitHeadersPage()
        {
            InitializeComponent();

            // Starts hidden, so the bar is transparent until the user scrolls.
            BackgroundMenuBar.Opacity = 0;
        }

        private void OnRootScrollViewScrolled(object sender, ScrolledEventArgs e)
        {
            var opacity = 0.0;
            // Negative offsets leave opacity at zero, and an offset of half _defaultHeight gives
            // 0.5.
            if (e.ScrollY >= 0d)
            {
                opacity = e.ScrollY / _defaultHeight;
            }
            
            // Caps the opacity at 1 once the scroll passes _defaultHeight.
            BackgroundMenuBar.Opacity = Math.Min(opacity, 1.0);
        }
    }
}
