/*
 * Extends Editor with a bindable minimum height that is applied when the control is measured. The
 * MinHeight property defaults to -1, which leaves the measurement unchanged. Setting it triggers a
 * new measurement, and OnMeasure then raises both the requested and the minimum height to at least
 * that value.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace Galralio.Views.Controls
{
    public class CustomEditor : Editor
    {
        public static readonly BindableProperty MinHeightProperty =
            BindableProperty.Create(
                nameof(MinHeight),
                typeof(double),
                typeof(CustomEditor),
                (double)-1);

        public double MinHeight
        {
            get { return (double)GetValue(MinHeightProperty); }
            set { SetValue(MinHeightProperty, value); }
        }

        protected override void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Without this invalidation, a new MinHeight would only take effect at the next
            // measure pass triggered by something else.
            if (propertyName == nameof(MinHeight))
                this.InvalidateMeasure();
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            var measure = base.OnMeasure(widthConstraint, heightConstraint);

            // Any negative value, including the default -1, turns the floor off.
            if (MinHeight < 0)
                return measure;

            // Only heights are raised and widths pass through: a base height of 30 with MinHeight
            // 80 gives 80, while 120 stays 120.
            return new SizeRequest(
                new Size(measure.Request.Width, Math.Max(measure.Request.Height, MinHeight)),
                new Size(measure.Minimum.Width, Math.Max(measure.Minimum.Height, MinHeight)));
        }
    }
}
