/*
 * Runs one fade cycle for a skeleton view: it dims to the Parameter opacity and then returns to
 * full opacity, and each leg lasts Interval milliseconds, so an interval of 600 gives a 1200 ms
 * cycle.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Galralio.Views.Controls.Skeleton
{
    public class FadeAnimation : BaseAnimation
    {
        public FadeAnimation(int interval, double? parameter)
        {
            Interval = (uint) interval;
            Parameter = parameter ?? 0.6;
        }
    
        protected override async Task<bool> AnimateAsync(BindableObject bindable)
        {
            // Throws InvalidCastException if the element is not a View.
            var self = (View) bindable;
            
            _ = await self.FadeTo(Parameter, Interval);
            _ = await self.FadeTo(1, Interval);
            
            return true;
        }

        protected override async Task StopAnimationAsync(BindableObject bindable)
        {
            await ((View)bindable).FadeTo(1, 100);
        }
    }
}
