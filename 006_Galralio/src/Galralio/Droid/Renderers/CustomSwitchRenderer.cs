/*
 * Styles a Forms CustomSwitch through an AppCompat SwitchCompat control by rebuilding its track
 * and thumb tint lists from the element's colors and by copying IsToggled and IsEnabled to the
 * control. Each update runs from OnElementPropertyChanged when its property changes, and does
 * nothing while Control or Element is null.
 */
using System;
using System.ComponentModel;

using Android.Content.Res;
using Android.Graphics;
using AndroidX.AppCompat.Widget;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using Galralio.Core.Common;

using Galralio.Droid.Renderers;

using Galralio.Views.Controls;

using Galralio.Droid.Extensions;

[assembly: ExportRenderer(typeof(CustomSwitch), typeof(CustomSwitchRenderer))]
namespace Galralio.Droid.Renderers
{
    public class CustomSwitchRenderer : ViewRenderer<CustomSwitch, SwitchCompat>
    {
        public CustomSwitchRenderer(Android.Content.Context context) : base(context) { }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // OnColor and OffColor share the track update because both go into one ColorStateList.
            switch (e.PropertyName)
            {
                case nameof(Switch.OnColor):
                case nameof(CustomSwitch.OffColor):
                    UpdateTrackTintColor();
                    break;

                case nameof(Switch.ThumbColor):
                    UpdateThumbTintColor();
                    break;

                case nameof(Switch.IsToggled):
                    UpdateIsToggled();
                    break;

                case nameof(Switch.IsEnabled):
                    UpdateIsEnabled();
                    break;
            }
        }

        private void UpdateTrackTintColor()
        {
            if (Control == null || Element == null)
            {
                return;
            }

            // Android picks the first state set that matches the control's states, so the order
            // matters. Here only an enabled, checked switch gets OnColor, and the three other
            // combinations get OffColor; a disabled switch that is checked still shows OffColor.
            Android.Content.Res.ColorStateList trackTintStateList = new Android.Content.Res.ColorStateList
            (
                new int[][]
                {
                    new int[] { -global::Android.Resource.Attribute.StateEnabled, -global::Android.Resource.Attribute.StateChecked }, // Disabled & Unchecked
                    new int[] { -global::Android.Resource.Attribute.StateEnabled, global::Android.Resource.Attribute.StateChecked }, // Disabled & Checked
                    new int[] { global::Android.Resource.Attribute.StateEnabled, -global::Android.Resource.Attribute.StateChecked }, // Unchecked
                    new int[] { global::Android.Resource.Attribute.StateEnabled, global::Android.Resource.Attribute.StateChecked }, // Checked
                },
                new int[]
                {
                    (int)Element.OffColor.ToAndroid(),
                    (int)Element.OffColor.ToAndroid(),
                    (int)Element.OffColor.ToAndroid(),
                    (int)Element.OnColor.ToAndroid(),
                }
            );

            Control.TrackTintList = trackTintStateList;
        }

        private void UpdateThumbTintColor()
        {
            if (Control == null || Element == null)
            {
                return;
            }

            // With the default ThumbColor the thumb uses the accent color when checked and
            // constant white when unchecked; any custom ThumbColor is used for both enabled
            // states.
            Android.Graphics.Color accentColor =
                Element.ThumbColor == global::Xamarin.Forms.Color.Default
                    ? CoreColors.BgControlAccentPrimary.ToPlatform()
                    : Element.ThumbColor.ToAndroid();

            Android.Graphics.Color emptyColor =
                Element.ThumbColor == global::Xamarin.Forms.Color.Default
                    ? CoreColors.ConstantWhite.ToPlatform()
                    : Element.ThumbColor.ToAndroid();

            // Both disabled states, checked or not, use BgControlCheckDisabled regardless of
            // ThumbColor.
            Android.Content.Res.ColorStateList thumbTintStateList = new Android.Content.Res.ColorStateList
            (
                new int[][]
                {
                    new int[] { -global::Android.Resource.Attribute.StateEnabled, -global::Android.Resource.Attribute.StateChecked }, // Disabled & Unchecked
                    new int[] { -global::Android.Resource.Attribute.StateEnabled, global::Android.Resource.Attribute.StateChecked }, // Disabled & Checked
                    new int[] { global::Android.Resource.Attribute.StateEnabled, -global::Android.Resource.Attribute.StateChecked }, // Unchecked
                    new int[] { global::Android.Resource.Attribute.StateEnabled, global::Android.Resource.Attribute.StateChecked }, // Checked
                },
                new int[]
                {
                    (int)CoreColors.BgControlCheckDisabled.ToPlatform(),
                    (int)CoreColors.BgControlCheckDisabled.ToPlatform(),
                    (int)emptyColor,
                    (int)accentColor,
                }
            );

            Control.ThumbTintList = thumbTintStateList;
        }

        /// <summary>
        /// Copies the element's toggle state to the control; the guard skips this until both exist.
        /// </summary>
        private void UpdateIsToggled()
        {
            if (Control == null || Element == null)
            {
                return;
            }

            Control.Checked = Element.IsToggled;
        }

        /// <summary>
        /// Copies the element's enabled state to the control, so the disabled tint entries take
        /// effect.
        /// </summary>
        private void UpdateIsEnabled()
        {
            if (Control == null || Element == null)
            {
                return;
            }

            Control.Enabled = Element.IsEnabled;
        }

        private void OnControlCheckedChange(object sender, Android.Widget.CompoundButton.CheckedChangeEventArgs e)
        {
            if (Element == null)
            {
                return;
            }

            Element.IsToggled = e.IsChecked;
        }
    }
}
