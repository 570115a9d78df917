/*
 * Shakes an input field sideways and plays a click haptic whenever its validation reports a new
 * error. The behavior subscribes to the field's ValidationStatusChanged when attached and
 * unsubscribes when detached. It remembers the last error text so that repeated reports of the
 * same error stay quiet.
 */
using Galralio.Views.Controls.UiKit.Inputs.Fields.Base;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Galralio.Views.Controls.Behaviors
{
    public class TextFieldErrorFeedbackBehavior : BehaviorBase<HFieldBase>
    {
        /// <summary>
        /// Error text that last triggered feedback; null means the next error of any text will
        /// shake.
        /// </summary>
        private string _lastErrorText;

        protected override void OnAttachedTo(HFieldBase bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.ValidationStatusChanged += OnValidationStatusChanged;
        }

        protected override void OnDetachingFrom(HFieldBase bindable)
        {
            bindable.ValidationStatusChanged -= OnValidationStatusChanged;
            _lastErrorText = null;
            base.OnDetachingFrom(bindable);
        }

        private void OnValidationStatusChanged(object sender, ValidationStatusArgs status)
        {
            if (status.IsValid)
            {
                _lastErrorText = null;
                return;
            }

            // A valid status in between resets _lastErrorText, so the same error returning after
            // recovery shakes again.
            if (_lastErrorText != status.ErrorText)
            {
                _lastErrorText = status.ErrorText;
                StartShakeAnimation();
                HapticFeedback.Perform(HapticFeedbackType.Click);
            }
        }

        public double Movement { get; set; } = 15;

        private async void StartShakeAnimation()
        {
            var target = AssociatedObject;
            if (target == null)
            {
                return;
            }

            // Stops a running shake so the old and new steps don't fight over TranslationX.
            target.CancelAnimations();

            // With Movement 15, the steps move to start-15, start+15, start-9 and back to start,
            // each taking 100 ms, for about 400 ms in all.
            var start = target.TranslationX;
            await AnimateStep(target, start - Movement);
            await AnimateStep(target, start + Movement);
            await AnimateStep(target, start - Movement * 0.6);
            await AnimateStep(target, start);
            target.TranslationX = start;
        }

        private Task AnimateStep(VisualElement target, double translationX)
        {
            return target.TranslateTo(translationX, target.TranslationY, 100);
        }
    }
}
