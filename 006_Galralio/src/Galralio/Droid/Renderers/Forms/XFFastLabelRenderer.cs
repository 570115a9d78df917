using Android.Content;
using Android.Widget;

namespace Galralio.Droid.Renderers.Forms;

/// <summary>
/// The fast label renderer that the app's label renderers derive from. The renderer is itself the
/// label's text view; Control names it, as in renderers of the ViewRenderer shape.
/// </summary>
public class XFFastLabelRenderer : Xamarin.Forms.Platform.Android.FastRenderers.LabelRenderer
{
    public XFFastLabelRenderer(Context context) : base(context)
    {
    }

    protected TextView Control => this;
}
