using Galralio.Core.Views.Base;

namespace Galralio.Views.Base.Overlay
{
    /// <summary>
    /// What an overlay state means for the user.
    /// </summary>
    public static class OverlayEx
    {
        /// <summary>The overlay is on screen: sliding in, shown, or resting anchored or expanded. An overlay
        /// that is only appearing (added, not yet shown) is not, so showing it starts its animation.</summary>
        public static bool IsShown(OverlayState state) => state is OverlayState.Showing or OverlayState.Shown
            or OverlayState.Anchored or OverlayState.Expanded or OverlayState.Opened;
    }
}
