/*
 * Draws a 4-unit bar in Color and runs Command when the view is tapped; both reach the children
 * through bindings to the view's own properties.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Galralio.Views.Base
{
    /// <summary>
    /// A coloured strip at the top of a section that runs Command when tapped (MyGoalsPage: "how
    /// does this work").
    /// </summary>
    public class RibbonView : ContentView
    {
        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(Color), typeof(Color), typeof(RibbonView), Color.Default);

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(RibbonView));

        public RibbonView()
        {
            var strip = new BoxView { HeightRequest = 4 };
            strip.SetBinding(BoxView.ColorProperty, new Binding(nameof(Color), source: this));

            // The recognizer is bound to this view's Command and added to the view itself rather
            // than to the strip, so a tap anywhere in the view runs it; with no Command set, a tap
            // does nothing.
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(Command), source: this));
            GestureRecognizers.Add(tap);

            Content = strip;
        }

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }
    }
}
