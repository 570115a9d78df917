// The highlight walkthrough that NewSearchFilterPage's ShowTooltipsAsync runs (namespaces
// Galralio.Rg, .Manager, .ViewFactory as its usings name them), on the app's own tooltip overlay
// (INavigationManager.ShowTooltipsAsync, the TooltipPage), which finds each hint's element by the
// TooltipEffect tag that the page's XAML puts on it.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using Galralio.Core.Common.Utils;
using Galralio.Core.IoC.Base;
using Galralio.Core.Navigation;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.ViewModels.Common;
using Xamarin.Forms;

namespace Galralio.Rg
{
    /// <summary>
    /// How the walkthrough dims the page around the highlighted element. The tooltip overlay draws
    /// its own dimming, so these are what the caller asks for.
    /// </summary>
    public class HighlightSettings
    {
        public bool ShowShadow { get; set; } = true;
        public Color BackgroundColor { get; set; }
        public Color HighlightColor { get; set; }
        public bool ClearCanvas { get; set; }
    }

    public static class ViewBoundsExtensions
    {
        /// <summary>
        /// The view's bounds in the page's coordinates: its own position plus that of every parent.
        /// </summary>
        public static Rectangle GetAbsoluteBounds(this VisualElement view)
        {
            var x = view.X;
            var y = view.Y;
            for (var parent = view.Parent as VisualElement; parent != null; parent = parent.Parent as VisualElement)
            {
                x += parent.X;
                y += parent.Y;
            }

            return new Rectangle(x, y, view.Width, view.Height);
        }

        /// <summary>
        /// Scrolls until the element is in view, animated.
        /// </summary>
        public static Task ScrollToAsync(this ScrollView scrollView, Element element) =>
            scrollView.ScrollToAsync(element, ScrollToPosition.MakeVisible, true);
    }
}

namespace Galralio.Rg.Manager
{
    public static class HighlightManager
    {
        /// <summary>
        /// Shows the hints one after another over the page. "Next" on hint n (from 1) calls
        /// onNextClicked(n); closing the walkthrough before its end calls onSkipClicked. The tooltip
        /// overlay has no "back" button, so onPreviousClicked is kept for callers only. With no views
        /// to highlight nothing is shown and the result is false.
        /// </summary>
        public static async Task<bool> HighlightElementsAsync(
            this IReadOnlyList<View> views,
            TooltipViewModel[] tooltips,
            Action<HighlightSettings> configure = null,
            Action<int> onNextClicked = null,
            Action<int> onPreviousClicked = null,
            Action onSkipClicked = null)
        {
            if (views == null || views.Count == 0 || tooltips == null || tooltips.Length == 0)
                return false;

            var settings = new HighlightSettings();
            configure?.Invoke(settings);

            for (var i = 0; i < tooltips.Length; i++)
            {
                var stepNumber = i + 1;
                tooltips[i].NextCommand = new AsyncRelayCommand(() =>
                {
                    onNextClicked?.Invoke(stepNumber);
                    return Task.CompletedTask;
                });
            }

            var completed = await BaseCompositionRoot.Container.Resolve<INavigationManager>()
                .ShowTooltipsAsync(new TooltipNavigationParameter(tooltips, true, false, false, "filters"));

            if (!completed)
                onSkipClicked?.Invoke();

            return completed;
        }
    }
}

namespace Galralio.Rg.ViewFactory
{
    /// <summary>
    /// The hint groups of the filter walkthrough, from the app's filter hints (TooltipUtils): the
    /// whole tour (head start, price deviation, seller type, vehicle history), then the price
    /// deviation and the seller type hints alone. Called on the page's X, which they do not use.
    /// </summary>
    public static class FilterTooltips
    {
        public static TooltipViewModel[] PasswordBottomHintTooltip(this double x) => TooltipUtils.FilterTooltips;

        public static TooltipViewModel[] PriceDeviationTooltip(this double x) => new[] { TooltipUtils.FilterTooltips[1] };

        public static TooltipViewModel[] SellerTypeTooltip(this double x) => new[] { TooltipUtils.FilterTooltips[2] };
    }
}
