using Xamarin.Forms;

namespace Galralio.Views.Controls.Skeleton
{
    /// <summary>
    /// Attached state of a skeleton placeholder: whether its animation is running, and whether it
    /// has been asked to stop (the animation loop checks this before each round).
    /// </summary>
    public static class Skeleton
    {
        public static readonly BindableProperty AnimatingProperty =
            BindableProperty.CreateAttached("Animating", typeof(bool), typeof(Skeleton), false);

        public static readonly BindableProperty CancelAnimationProperty =
            BindableProperty.CreateAttached("CancelAnimation", typeof(bool), typeof(Skeleton), false);

        public static bool GetAnimating(BindableObject bindable) => (bool)bindable.GetValue(AnimatingProperty);

        public static void SetAnimating(BindableObject bindable, bool value) => bindable.SetValue(AnimatingProperty, value);

        public static bool GetCancelAnimation(BindableObject bindable) => (bool)bindable.GetValue(CancelAnimationProperty);

        public static void SetCancelAnimation(BindableObject bindable, bool value) => bindable.SetValue(CancelAnimationProperty, value);
    }
}
