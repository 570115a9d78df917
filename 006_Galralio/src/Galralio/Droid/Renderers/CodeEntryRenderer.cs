/*
 * Renders CodeEntry as a standard Forms entry whose native text cursor is hidden.
 */
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using Android.Widget;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Galralio.Views.Controls.CodeEntry), typeof(Galralio.Droid.Renderers.CodeEntryRenderer))]

namespace Galralio.Droid.Renderers
{
    public class CodeEntryRenderer : EntryRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            // The base call sets up the native control, so hiding the cursor has to come after it.
            Control.SetCursorVisible(false);
        }
    }
}
