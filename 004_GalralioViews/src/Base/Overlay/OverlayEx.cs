using Galralio.Core.Views.Base;

namespace Galralio.Views.Base.Overlay
{
    /// <summary>
    /// What an overlay state means for the user.
    /// </summary>
    public static class OverlayEx
    {
        /// <summary>The overlay is on screen: coming in, shown, or resting anchored or expanded.</summary>
        public static bool IsShown(OverlayState state) => state is OverlayState.Appearing or OverlayState.Showing or OverlayState.Shown
            or OverlayState.Anchored or OverlayState.Expanded or OverlayState.Opened;
    }
}
