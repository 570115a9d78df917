/*
 * Makes an AutoSizeLabel on Android shrink its text to fit, using uniform auto-size between a
 * minimum and the label's FontSize. When the element attaches, the native TextView loses its font
 * padding, background and padding, and then the size range is applied. Later changes to FontSize
 * or MinFontSize apply the range again.
 */
using Android.Content;
using Android.Widget;
using AndroidX.Core.Widget;
using Galralio.Views.Controls;
using System;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Galralio.Views.Controls.AutoSizeLabel), typeof(Galralio.Droid.Renderers.AutoSizeLabelRenderer))]

namespace Galralio.Droid.Renderers
{
    public class AutoSizeLabelRenderer : Forms.XFFastLabelRenderer
    {
        public AutoSizeLabelRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// Font padding, background and padding are removed, so auto-sizing measures only the text
        /// itself.
        /// </summary>
        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);

            // The setup below reads Element and calls into Control, so it is skipped while either
            // one is null.
            if (Element == null || Control == null)
                return;

            Control.SetIncludeFontPadding(false);
            Control.SetBackgroundColor(ColorExtensions.ToAndroid(Xamarin.Forms.Color.Transparent));
            Control.SetPadding(0, 0, 0, 0);
            SetMinimumFontSize();
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // Only these two properties feed the auto-size range, so other property changes leave
            // it as it is.
            if (e.PropertyName is nameof(Label.FontSize) or nameof(AutoSizeLabel.MinFontSize))
                SetMinimumFontSize();
        }

        private void SetMinimumFontSize()
        {
            // A plain Label gets no auto-size range.
            if (Element is not AutoSizeLabel autoSizeLabel)
            {
                return;
            }
            
            // Android needs min < max for uniform auto-size. For example, FontSize 14.5 and
            // MinFontSize 20 give max 15 and min 14, clamped to at least 1 and 2.
            var maximumFontSize = Math.Max(2, (int)Math.Round(autoSizeLabel.FontSize, MidpointRounding.AwayFromZero));
            var minimumFontSize = Math.Max(1, Math.Min((int)Math.Round(autoSizeLabel.MinFontSize, MidpointRounding.AwayFromZero), maximumFontSize - 1));

            // Sizes step by 1 sp between the two bounds, and both bounds are in sp.
            TextViewCompat.SetAutoSizeTextTypeUniformWithConfiguration(Control, minimumFontSize, maximumFontSize, granularity: 1, unit: (int)Android.Util.ComplexUnitType.Sp);
        }
    }
}
