/*
 * Renders CustomEditor with the native edit text's background replaced by a transparent drawable,
 * so no platform background is drawn behind the text.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Galralio.Views.Controls.CustomEditor), typeof(Galralio.Droid.Renderers.CustomEditorRenderer))]

namespace Galralio.Droid.Renderers
{
    public class CustomEditorRenderer : EditorRenderer
    {
        public CustomEditorRenderer(Android.Content.Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);
            if (Control != null)
            {
                // A GradientDrawable filled with a transparent color keeps a background object in
                // place while drawing nothing.
                GradientDrawable gd = new GradientDrawable();
                gd.SetColor((int)Android.Graphics.Color.Transparent);
                Control.SetBackgroundDrawable(gd);
            }
        }
    }
}
