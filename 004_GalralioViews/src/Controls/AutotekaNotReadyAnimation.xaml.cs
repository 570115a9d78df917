/*
 * Slides the city image across the control in a repeating loop while enabled. StartStopAnimation
 * routes to start or stop, and both share the _animate flag: a start while already running returns
 * at once, and clearing the flag ends the loop after the current pass.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Galralio.Views.Controls
{
    public partial class AutotekaNotReadyAnimation : Grid
    {
        private bool _animate;

        public AutotekaNotReadyAnimation()
        {
            InitializeComponent();
        }

        public void StartStopAnimation(bool isRunning)
        {
            if (isRunning)
            {
                StartAnimation();
            }
            else
            {
                StopAnimation();
            }
        }

        private async void StartAnimation()
        {
            if (_animate)
            {
                return;
            }

            try
            {
                _animate = true;
                CityImage.IsVisible = true;
                await Task.Delay(300).ConfigureAwait(false);

                while (_animate)
                {
                    // Continuations after ConfigureAwait(false) may run off the UI thread, so each
                    // pass is marshalled back to it.
                    await MainThread.InvokeOnMainThreadAsync(() => AnimateCarAsync()).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }

        private Task AnimateCarAsync()
        {
            var width = Width;
            // With width 400, the image starts at 400 and moves to -400 over 4000 ms.
            CityImage.TranslationX = width;
            return CityImage.TranslateTo(-width, 0, 4000, Easing.Linear);
        }

        private void StopAnimation()
        {
            _animate = false;
            CityImage.CancelAnimations();
            CityImage.IsVisible = false;
        }
    }
}
