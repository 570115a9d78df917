using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Base
{
    /// <summary>
    /// A size in XAML ({base:Dimen Size=14}), in device-independent units.
    /// </summary>
    [AcceptEmptyServiceProvider]
    public class DimenExtension : IMarkupExtension<double>
    {
        public double Size { get; set; }

        public double ProvideValue(IServiceProvider serviceProvider) => Size;

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }
}
