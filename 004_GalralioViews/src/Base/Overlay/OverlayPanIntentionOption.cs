/*
 * Describes a pan rule: a direction, the action it triggers, and a distance threshold. Default
 * returns a new instance matching the property initializers: Down, Hide, 32.
 */
using Galralio.Core.Enums.Overlay;

namespace Galralio.Views.Base.Overlay
{
    public class OverlayPanIntentionOption
    {
        public static OverlayPanIntentionOption Default => new OverlayPanIntentionOption()
        {
            Intention = PanIntention.Down,
            Action = PanAction.Hide,
            Threshold = 32
        };
        
        public PanIntention Intention { get; set; } = PanIntention.Down;
        public PanAction Action { get; set; } = PanAction.Hide;
        public double Threshold { get; set; } = 32;
    }
}
