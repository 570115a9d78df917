// Stand-in for Xamarin.CommunityToolkit.Behaviors.ShakeAnimation: shakes a view sideways and
// brings it back to where it was.
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Behaviors
{
    public class ShakeAnimation
    {
        public uint Duration { get; set; } = 300;

        public double StartFactor { get; set; } = 15;

        public async Task Animate(View view)
        {
            if (view == null)
            {
                return;
            }

            view.CancelAnimations();
            var start = view.TranslationX;
            var step = Duration / 6;
            for (var factor = StartFactor; factor > 0; factor -= 5)
            {
                await view.TranslateTo(start - factor, view.TranslationY, step);
                await view.TranslateTo(start + factor, view.TranslationY, step);
            }

            await view.TranslateTo(start, view.TranslationY, step);
        }
    }
}
