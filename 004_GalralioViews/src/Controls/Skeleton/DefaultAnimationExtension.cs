/*
 * XAML markup extension that picks a skeleton animation by its Source type, defaulting to Fade
 * with a 600 ms interval and a 0.3 opacity.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls.Skeleton
{
    [ContentProperty(nameof(Source))]
    public sealed class DefaultAnimationExtension : IMarkupExtension<BaseAnimation>
    {
        public BaseAnimation ProvideValue(IServiceProvider serviceProvider)
        {
            // Only Fade yields an object; None and any other value give null, which means no
            // animation.
            return Source switch
            {
                AnimationTypes.None => default,
                AnimationTypes.Fade => new FadeAnimation(Interval, Parameter),
                _ => default
            };
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            // XAML path: defers to the typed overload, so None gives no animation
            // when used as markup.
            return ProvideValue(serviceProvider);
        }
    
        public int Interval { get; set; } = 600;
        
        /// <summary>
        /// A null Parameter is passed through unchanged, and FadeAnimation then falls back to 0.6.
        /// </summary>
        public double? Parameter { get; set; } = 0.3;
        
        public AnimationTypes Source { get; set; } = AnimationTypes.Fade;
    }
}
