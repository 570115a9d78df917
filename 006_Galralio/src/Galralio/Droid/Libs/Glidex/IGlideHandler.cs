/*
 * Contract for turning a Xamarin.Forms ImageSource into a Glide request, loaded into an ImageView
 * or built onto a passed builder.
 */
using System.Threading;
using Android.Widget;
using Bumptech.Glide;
using Xamarin.Forms;

namespace Galralio.Droid.Libs.Glidex;

public interface IGlideHandler
{
    bool Build(ImageView imageView, ImageSource source, RequestBuilder builder, CancellationToken token);

    void Build(ImageSource source, ref RequestBuilder builder, CancellationToken token);
}
