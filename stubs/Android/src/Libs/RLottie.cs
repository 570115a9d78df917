// Stand-in for the RLottie.Android binding (rlottie animation view and drawable). No pixels: the
// drawable holds the animation's JSON and size, the view its playback state and overrides.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;

namespace RLottie.Android
{
	public partial class RLottieDrawable : Drawable
	{
		public RLottieDrawable(string json, string name, int width, int height)
		{
			Json = json;
			Name = name;
			Width = width;
			Height = height;
		}

		/// <summary>
		/// Reads the animation from an embedded resource of the given assembly, or of the one that a
		/// name of the form "resource;Assembly" names. An animation that didn't come with the build
		/// (the loading page's) leaves the drawable empty: there are no pixels here to draw it.
		/// </summary>
		public RLottieDrawable(string resourceName, Assembly assembly, int width, int height)
		{
			var parts = resourceName.Split(';');
			if (assembly == null && parts.Length == 2)
				(resourceName, assembly) = (parts[0], Assembly.Load(parts[1]));
			if (assembly == null)
				throw new ArgumentNullException(nameof(assembly));
			var fullName = assembly.GetManifestResourceNames().FirstOrDefault(n => n == resourceName || n.EndsWith("." + resourceName, StringComparison.Ordinal));
			if (fullName != null)
				using (var reader = new StreamReader(assembly.GetManifestResourceStream(fullName)))
					Json = reader.ReadToEnd();
			Name = resourceName;
			Width = width;
			Height = height;
		}

		public string Json { get; }
		public string Name { get; }
		public int Width { get; }
		public int Height { get; }
		public bool AntiAlias { get; private set; }

		public void SetAntiAlias(bool antiAlias) { AntiAlias = antiAlias; }
	}

	public partial class RLottieView : View
	{
		readonly List<(Enum type, string keypath, object[] args)> overrides = new List<(Enum, string, object[])>();

		public RLottieView(Context context) : base(context) { }

		public RLottieDrawable Drawable { get; set; }
		public int RepeatCount { get; set; }
		public bool IsPlaying { get; private set; }
		public IReadOnlyList<(Enum type, string keypath, object[] args)> Overrides => overrides;

		public void PlayAnimation() { IsPlaying = Drawable != null; }
		public void StopAnimation() { IsPlaying = false; }

		public void OverrideAnimationProperty(Enum type, string keypath, object[] args) => overrides.Add((type, keypath, args));
	}
}
