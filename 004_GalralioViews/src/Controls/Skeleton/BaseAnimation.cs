/*
 * Drives a looping skeleton animation. Start hands the loop to the thread pool, which runs one
 * subclass cycle after another until the Skeleton cancel flag is set on the element, toggling the
 * element's Animating flag along the way. Stop only runs the subclass's stop step, and the loop
 * itself ends at its next cancel check.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Galralio.Views.Controls.Skeleton
{
    public abstract class BaseAnimation : IAnimation
    {
        protected abstract Task<bool> AnimateAsync(BindableObject bindable);
        protected abstract Task StopAnimationAsync(BindableObject bindable);

        public uint Interval { get; set; }
        
        public double Parameter { get; set; }
        
        public void Start(BindableObject bindable)
        {
            _ = Task.Run(async () => await RunAsync(bindable));
        }

        public void Stop(BindableObject bindable)
        {
            _ = Task.Run(async () => await StopAnimationAsync(bindable));
        }

        private async Task<bool> RunAsync(BindableObject bindable)
        {
            if (Skeleton.GetCancelAnimation(bindable))
            {
                Skeleton.SetAnimating(bindable, false);
                return false;
            }
            
            Skeleton.SetAnimating(bindable, true);

            await AnimateAsync(bindable);
            
            // Recurses once per cycle, and each awaited call checks the cancel flag again before
            // it animates.
            return await RunAsync(bindable);
        }
    }
}
