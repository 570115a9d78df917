// Stand-in for the blur library's Java class jp.sybedex.blurry.Blurry and its composers, on the
// phone stand-in's Java VM. No pixels: the "blurred" bitmap is the source scaled down by the
// sampling factor, as the library's output is, and it is set on the target view.
using Android.Content;
using Android.Graphics;
using Android.Widget;
using Java.Interop;

namespace JP.Sybedex.Blurry.Jar
{
	[JavaClass("jp/sybedex/blurry/Blurry")]
	public sealed class Blurry
	{
		[JavaMember("with", "(Landroid/content/Context;)Ljp/sybedex/blurry/Blurry$Composer;")]
		public static Composer With(Context context) => new Composer(context);

		[JavaClass("jp/sybedex/blurry/Blurry$Composer")]
		public sealed class Composer
		{
			internal int radius = 25;
			internal int sampling = 1;

			[JavaMember("<init>", "(Landroid/content/Context;)V")]
			public Composer(Context context) { }

			[JavaMember("radius", "(I)Ljp/sybedex/blurry/Blurry$Composer;")]
			public Composer Radius(int radius)
			{
				this.radius = radius;
				return this;
			}

			[JavaMember("sampling", "(I)Ljp/sybedex/blurry/Blurry$Composer;")]
			public Composer Sampling(int sampling)
			{
				this.sampling = sampling;
				return this;
			}

			[JavaMember("from", "(Landroid/graphics/Bitmap;)Ljp/sybedex/blurry/Blurry$BitmapComposer;")]
			public BitmapComposer From(Bitmap bitmap) => new BitmapComposer(bitmap, this);
		}

		[JavaClass("jp/sybedex/blurry/Blurry$BitmapComposer")]
		public sealed class BitmapComposer
		{
			readonly Bitmap bitmap;
			readonly Composer composer;

			internal BitmapComposer(Bitmap bitmap, Composer composer)
			{
				this.bitmap = bitmap;
				this.composer = composer;
			}

			[JavaMember("into", "(Landroid/widget/ImageView;)V")]
			public void Into(ImageView target)
			{
				var factor = System.Math.Max(1, composer.sampling);
				target.SetImageBitmap(Bitmap.CreateScaledBitmap(bitmap, System.Math.Max(1, bitmap.Width / factor), System.Math.Max(1, bitmap.Height / factor), true));
			}
		}
	}
}
