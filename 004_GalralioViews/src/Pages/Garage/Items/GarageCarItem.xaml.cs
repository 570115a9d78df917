using System;
using System.CodeDom.Compiler;
using System.Threading.Tasks;
using Galralio.Core.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Garage.Items
{
    public partial class GarageCarItem : Grid
    {
        public GarageCarItem()
        {
            this.InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            
            AnimateImageFadeTransition().FireAndForget(false);
        }

        private async Task AnimateImageFadeTransition()
        {
            await PerformFadeAnimation(0);
            await PerformFadeAnimation(0.8);
        }

        private async Task PerformFadeAnimation(double opacity)
        {
            if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                await CarImage.FadeTo(opacity, 250);                
            }

        }
    }
}
