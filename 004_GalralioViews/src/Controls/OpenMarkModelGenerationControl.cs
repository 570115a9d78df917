/*
 * Shows a rounded, shadowless frame with a fixed Russian prompt and runs
 * OpenMarkModelGenerationCommand when the frame is tapped.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Galralio.Views.Controls
{
    /// <summary>
    /// The start of a fast search: a field that opens the brand, model and generation choice
    /// (OpenMarkModelGenerationCommand) when tapped.
    /// </summary>
    public class OpenMarkModelGenerationControl : ContentView
    {
        public static readonly BindableProperty OpenMarkModelGenerationCommandProperty =
            BindableProperty.Create(nameof(OpenMarkModelGenerationCommand), typeof(ICommand), typeof(OpenMarkModelGenerationControl));

        public OpenMarkModelGenerationControl()
        {
            // The recognizer binds to this control's own command property, so the control's
            // BindingContext does not change what it runs; with no command set, a tap does
            // nothing.
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(OpenMarkModelGenerationCommand), source: this));

            var field = new Frame
            {
                HasShadow = false,
                CornerRadius = 12,
                Padding = new Thickness(16, 12),
                Margin = new Thickness(16, 8),
                Content = new Label { Text = "Марка, модель, поколение" }
            };
            // The tap sits on the frame, not on the control, so touches in the 16 by 8 margin
            // around the frame are ignored.
            field.GestureRecognizers.Add(tap);

            Content = field;
        }

        public ICommand OpenMarkModelGenerationCommand
        {
            get => (ICommand)GetValue(OpenMarkModelGenerationCommandProperty);
            set => SetValue(OpenMarkModelGenerationCommandProperty, value);
        }
    }
}
