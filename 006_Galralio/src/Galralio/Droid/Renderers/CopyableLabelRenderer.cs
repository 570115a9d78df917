/*
 * Makes CopyableLabel text selectable on Android and calls the element's CopyText when the copy
 * item of the selection menu is clicked.
 */
using Android.Content;
using Galralio.Views.Controls;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Galralio.Views.Controls.CopyableLabel), typeof(Galralio.Droid.Renderers.CopyableLabelRenderer))]

namespace Galralio.Droid.Renderers
{
    public class CopyableLabelRenderer : LabelRenderer
    {
        public CopyableLabelRenderer(Context context) : base(context)
        {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Label> e)
        {
            base.OnElementChanged(e);
            // Without a native text view there is nothing to make selectable.
            if (Control == null)
            {
                return;
            }

            Control.SetTextIsSelectable(true);
            // The callback limits the selection menu to copy and routes that click to CopyText.
            Control.CustomSelectionActionModeCallback = new CopySelectionActionModeCallback(CopyText);
        }

        private void CopyText()
        {
            (Element as CopyableLabel)?.CopyText();
        }
    }
}
