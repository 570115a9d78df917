namespace Galralio.Core.Views.Base
{
    /// <summary>
    /// Life of an overlay on its holder, passed to the overlay's ChangeState: appearing and
    /// showing until shown; a bottom sheet then rests anchored or expanded (opened); hiding from
    /// start-hide through disappearing to hidden; destroyed once removed.
    /// </summary>
    public enum OverlayState
    {
        Hidden,
        Appearing,
        Showing,
        Shown,
        Anchored,
        Expanded,
        Opened,
        StartHide,
        Hiding,
        Disappearing,
        Destroyed
    }
}
