/*
 * Holds display settings for one overlay. Default builds a new instance on each read, so changes
 * to it stay local. OverlayHolderLayout reads ShowAnimationType and falls back to FromBottom when
 * Options is null.
 */
using Galralio.Core.Enums.Overlay;

namespace Galralio.Views.Base.Overlay
{
    public class OverlayOptions
    {
        public static OverlayOptions Default => new OverlayOptions()
        {
            DefaultEdgeMargin = true,
            IgnoreSafeArea = false,
            Pan = OverlayPanLayerOptions.Default,
            ShowAnimationType = ShowAnimationType.FromBottom,
            AppearanceType = AppearanceType.ButtonFitContent
        };
        
        public bool DefaultEdgeMargin { get; set; }
        public bool IgnoreSafeArea { get; set; }
        public ShowAnimationType ShowAnimationType { get; set; }
        public AppearanceType AppearanceType { get; set; }
        public OverlayPanLayerOptions Pan { get; set; }
    }
}
