/*
 * Configuration for an overlay's pan layer: the zone rectangles, the ordered pan intentions, a Y
 * correction and a bindable command whose default binding mode is OneTime.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace Galralio.Views.Base.Overlay
{
    public class OverlayPanLayerOptions : BindableObject
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(propertyName: nameof(Command),
                                    returnType: typeof(ICommand),
                                    declaringType: typeof(OverlayPanIntentionOption),
                                    defaultValue: null,
                                    defaultBindingMode: BindingMode.OneTime);

        private static readonly int DefaultPanControlHeight = 72;

        public double           YCorrection { get; set; }
        public ICommand         Command         { get=> (ICommand) GetValue(CommandProperty); set=>SetValue(CommandProperty, value); }

        public IList<Rectangle> Zones { get; set; } = new List<Rectangle>();


        public IList<OverlayPanIntentionOption> Intentions { get; set; } = new List<OverlayPanIntentionOption>();

        /// <summary>
        /// Each access builds a new list, so a caller that edits its zones never changes the
        /// defaults seen by others.
        /// </summary>
        public static IList<Rectangle> DefaultPanLayerZones =>
            new List<Rectangle>
            {
                new Rectangle(.5, 0, 1, DefaultPanControlHeight)
            };

        /// <summary>
        /// Also built anew on each access, with the default zone strip and a single default
        /// intention.
        /// </summary>
        public static OverlayPanLayerOptions Default =>
            new OverlayPanLayerOptions
            {
                YCorrection = 0,
                Zones       = DefaultPanLayerZones,
                Intentions  = new List<OverlayPanIntentionOption>
                {
                    OverlayPanIntentionOption.Default
                }

            };
    }
}
