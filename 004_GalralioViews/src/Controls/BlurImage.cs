/*
 * Image control that, through the iOS platform configuration, is rendered with the light blur
 * effect.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using static Xamarin.Forms.PlatformConfiguration.iOSSpecific.BlurEffectStyle;

namespace Galralio.Views.Controls
{
    public class BlurImage : Image
    {
        public BlurImage()
        {
            On<Xamarin.Forms.PlatformConfiguration.iOS>().UseBlurEffect(Light);
        }
    }
}
