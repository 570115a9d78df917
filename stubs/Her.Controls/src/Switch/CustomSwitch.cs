// Stand-in for Her.Controls.Switch.CustomSwitch: a two-state switch whose knob slides along its
// track. A tap (or a pan past the middle) flips IsToggled; while the knob moves, SwitchPanUpdate
// tells where it is (TranslateX from its start, xRef its full travel) so a page can move content
// along with it.
using System;
using Xamarin.Forms;

namespace Her.Controls.Switch
{
    public class SwitchPanUpdatedEventArgs : EventArgs
    {
        public SwitchPanUpdatedEventArgs(double translateX, double xRef, bool isToggled)
        {
            TranslateX = translateX;
            this.xRef = xRef;
            IsToggled = isToggled;
        }

        public double TranslateX { get; }

        public double xRef { get; }

        public bool IsToggled { get; }
    }

    public class CustomSwitch : ContentView
    {
        public static readonly BindableProperty IsToggledProperty =
            BindableProperty.Create(nameof(IsToggled), typeof(bool), typeof(CustomSwitch), false, BindingMode.TwoWay,
                                    propertyChanged: (b, o, n) => ((CustomSwitch)b).OnIsToggledChanged((bool)n));

        public static readonly BindableProperty HorizontalSwitchMarginProperty =
            BindableProperty.Create(nameof(HorizontalSwitchMargin), typeof(double), typeof(CustomSwitch), 2d);

        private readonly BoxView _knob;
        private double _panStart;

        public CustomSwitch()
        {
            var track = new BoxView { CornerRadius = 16 };
            track.SetDynamicResource(BoxView.ColorProperty, "BgControlDefault");
            _knob = new BoxView
            {
                WidthRequest = 28,
                HeightRequest = 28,
                CornerRadius = 14,
                Color = Color.White,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center
            };

            var grid = new Grid { HeightRequest = 32, WidthRequest = 52 };
            grid.Children.Add(track);
            grid.Children.Add(_knob);
            Content = grid;

            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) => IsToggled = !IsToggled;
            GestureRecognizers.Add(tap);

            var pan = new PanGestureRecognizer();
            pan.PanUpdated += OnPanUpdated;
            GestureRecognizers.Add(pan);

            SizeChanged += (s, e) => MoveKnob(IsToggled ? XRef : 0);
        }

        public event EventHandler<SwitchPanUpdatedEventArgs> SwitchPanUpdate;

        public event EventHandler<ToggledEventArgs> Toggled;

        public bool IsToggled
        {
            get => (bool)GetValue(IsToggledProperty);
            set => SetValue(IsToggledProperty, value);
        }

        public double HorizontalSwitchMargin
        {
            get => (double)GetValue(HorizontalSwitchMarginProperty);
            set => SetValue(HorizontalSwitchMarginProperty, value);
        }

        private double XRef => Math.Max(0, Width - _knob.Width - 2 * HorizontalSwitchMargin);

        private void OnIsToggledChanged(bool isToggled)
        {
            MoveKnob(isToggled ? XRef : 0);
            Toggled?.Invoke(this, new ToggledEventArgs(isToggled));
        }

        private void OnPanUpdated(object sender, PanUpdatedEventArgs e)
        {
            switch (e.StatusType)
            {
                case GestureStatus.Started:
                    _panStart = _knob.TranslationX;
                    break;
                case GestureStatus.Running:
                    MoveKnob(Math.Min(XRef, Math.Max(0, _panStart + e.TotalX)));
                    break;
                default:
                    var toggled = _knob.TranslationX > XRef / 2;
                    if (toggled == IsToggled)
                    {
                        MoveKnob(toggled ? XRef : 0);
                    }
                    else
                    {
                        IsToggled = toggled;
                    }

                    break;
            }
        }

        private void MoveKnob(double translateX)
        {
            _knob.TranslationX = HorizontalSwitchMargin + translateX;
            SwitchPanUpdate?.Invoke(this, new SwitchPanUpdatedEventArgs(translateX, XRef, IsToggled));
        }
    }
}
