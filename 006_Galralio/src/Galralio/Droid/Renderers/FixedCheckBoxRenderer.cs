/*
 * Replaces the Android check box renderer so that a check box with InputTransparent set returns
 * false for every touch and never passes it to the base renderer.
 */
using Android.Content;
using Android.Views;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.CheckBox), typeof(Galralio.Droid.Renderers.FixedCheckBoxRenderer))]

namespace Galralio.Droid.Renderers {

	public class FixedCheckBoxRenderer : CheckBoxRenderer {

		public FixedCheckBoxRenderer(Context context)
			: base(context) {
		}

		public override bool DispatchTouchEvent(MotionEvent? e) {
			return Element?.InputTransparent == true
				? false
				: base.DispatchTouchEvent(e);
		}

	}

}
