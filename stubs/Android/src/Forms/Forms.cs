// Stand-in for Xamarin.Forms.Forms of Xamarin.Forms.Platform.Android: Init installs the
// platform services (the main loop, timers, "Android"), the device info and the animation
// ticker, and registers the renderers, effects and dependencies that the app's assemblies export.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
	public static partial class Forms
	{
		public static Context Context { get; private set; }
		public static bool IsInitialized { get; private set; }

		public static void Init(Context activity, Bundle bundle) => Init(activity, bundle, null);

		public static void Init(Context activity, Bundle bundle, Assembly resourceAssembly)
		{
			Context = activity;
			if (IsInitialized)
				return;
			Device.PlatformServices = new AndroidPlatformServices(activity);
			Device.Info = new AndroidDeviceInfo(activity);
			// The idiom is always Phone in this stub, unlike Xamarin.Forms, which picks it from
			// the device's UI mode and screen width.
			Device.SetIdiom(TargetIdiom.Phone);
			Ticker.SetDefault(new AndroidTicker());
			RegisterStockRenderers();
			// Only [ExportRenderer] attributes are registered here; Xamarin.Forms also registers
			// exported cells, image source handlers and fonts at this step.
			Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
			IsInitialized = true;
		}

		public static void SetFlags(params string[] flags) => Device.SetFlags(flags);

		/// <summary>The platform's own renderers; the app's [ExportRenderer]s registered after them take their place.</summary>
		static void RegisterStockRenderers()
		{
			var r = Registrar.Registered;
			r.Register(typeof(Label), typeof(Platform.Android.FastRenderers.LabelRenderer));
			r.Register(typeof(Image), typeof(Platform.Android.FastRenderers.ImageRenderer));
			r.Register(typeof(ImageButton), typeof(ImageButtonRenderer));
			r.Register(typeof(Entry), typeof(EntryRenderer));
			r.Register(typeof(Editor), typeof(EditorRenderer));
			r.Register(typeof(Picker), typeof(PickerRenderer));
			r.Register(typeof(CheckBox), typeof(CheckBoxRenderer));
			r.Register(typeof(WebView), typeof(WebViewRenderer));
			r.Register(typeof(ScrollView), typeof(ScrollViewRenderer));
			r.Register(typeof(CollectionView), typeof(CollectionViewRenderer));
			r.Register(typeof(CarouselView), typeof(CollectionViewRenderer));
			r.Register(typeof(Page), typeof(PageRenderer));
		}
	}
}

namespace Xamarin.Forms.Platform.Android
{
	sealed class AndroidPlatformServices : IPlatformServices
	{
		static readonly HttpClient http = new HttpClient();
		readonly Context context;
		readonly Handler handler = new Handler(Looper.MainLooper);

		public AndroidPlatformServices(Context context) { this.context = context; }

		public bool IsInvokeRequired => !Looper.MainLooper.IsCurrentThread;
		public string RuntimePlatform => Device.Android;
		/// <summary>
		/// Always Light in this stub, unlike Xamarin.Forms, which reads the night-mode flag of the
		/// current configuration.
		/// </summary>
		public OSAppTheme RequestedTheme => OSAppTheme.Light;

		public void BeginInvokeOnMainThread(Action action) => handler.Post(action);

		public Ticker CreateTicker() => new AndroidTicker();

		/// <summary>The app's assemblies: those loaded and all that they reference, loaded now.</summary>
		public Assembly[] GetAssemblies()
		{
			var seen = new Dictionary<string, Assembly>();
			var pending = new Queue<Assembly>(AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic));
			if (context != null)
				pending.Enqueue(context.GetType().Assembly);
			while (pending.Count > 0) {
				var asm = pending.Dequeue();
				if (!seen.TryAdd(asm.FullName, asm))
					continue;
				foreach (var reference in asm.GetReferencedAssemblies()) {
					if (seen.ContainsKey(reference.FullName) || reference.Name.StartsWith("System", StringComparison.Ordinal) || reference.Name.StartsWith("Microsoft", StringComparison.Ordinal) || reference.Name == "netstandard" || reference.Name == "mscorlib")
						continue;
					try {
						pending.Enqueue(Assembly.Load(reference));
					} catch (IOException) {
					} catch (BadImageFormatException) {
					}
				}
			}
			return seen.Values.ToArray();
		}

		public string GetHash(string input) => GetMD5Hash(input);

		public string GetMD5Hash(string input)
		{
			var bytes = MD5.HashData(Encoding.UTF8.GetBytes(input));
			return string.Concat(bytes.Select(b => b.ToString("x2")));
		}

		public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
		{
			NamedSize.Micro => 10,
			NamedSize.Small => 14,
			NamedSize.Medium => 17,
			NamedSize.Large => 22,
			NamedSize.Body => 16,
			NamedSize.Caption => 12,
			NamedSize.Header => 96,
			NamedSize.Subtitle => 16,
			NamedSize.Title => 24,
			_ => 14,
		};

		public Color GetNamedColor(string name) => Color.Default;

		public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
		{
			using var response = await http.GetAsync(uri, cancellationToken).ConfigureAwait(false);
			if (!response.IsSuccessStatusCode)
				return null;
			var copy = new MemoryStream();
			await response.Content.CopyToAsync(copy, cancellationToken).ConfigureAwait(false);
			copy.Position = 0;
			return copy;
		}

		/// <summary>
		/// Files are kept in a files folder under the app's base directory in this stub, not in the
		/// application's isolated storage as in Xamarin.Forms.
		/// </summary>
		public IIsolatedStorageFile GetUserStoreForApplication() =>
			new IsolatedStorage(Path.Combine(AppContext.BaseDirectory, "files"));

		/// <summary>
		/// Only writes a log line in this stub; Xamarin.Forms starts an activity with a view intent
		/// for the URI.
		/// </summary>
		public void OpenUriAction(Uri uri) => Console.WriteLine("I/ActivityManager: START act=android.intent.action.VIEW dat=" + uri);

		public void StartTimer(TimeSpan interval, Func<bool> callback)
		{
			void Tick()
			{
				if (callback())
					handler.PostDelayed(Tick, (long)interval.TotalMilliseconds);
			}
			handler.PostDelayed(Tick, (long)interval.TotalMilliseconds);
		}

		public void QuitApplication() => Looper.MainLooper.Quit();

		public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
		{
			var renderer = Platform.GetRenderer(view);
			if (renderer != null)
				return renderer.GetDesiredSize((int)Math.Min(widthConstraint, int.MaxValue), (int)Math.Min(heightConstraint, int.MaxValue));
			var text = view switch
			{
				Label l => l.Text,
				Button b => b.Text,
				Entry e => e.Text ?? e.Placeholder,
				Editor ed => ed.Text ?? ed.Placeholder,
				_ => null,
			};
			var width = text == null ? 40 : Math.Min(widthConstraint, text.Length * 8);
			return new SizeRequest(new Size(width, 20));
		}

		sealed class IsolatedStorage : IIsolatedStorageFile
		{
			readonly string root;

			public IsolatedStorage(string root) { this.root = root; }

			string Full(string path) => Path.Combine(root, path);

			public Task CreateDirectoryAsync(string path)
			{
				Directory.CreateDirectory(Full(path));
				return Task.CompletedTask;
			}

			public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
			public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
			public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

			public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

			public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
			{
				Directory.CreateDirectory(Path.GetDirectoryName(Full(path)));
				return Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
			}
		}
	}

	sealed class AndroidDeviceInfo : DeviceInfo
	{
		readonly global::Android.Util.DisplayMetrics metrics;

		public AndroidDeviceInfo(Context context) { metrics = (context?.Resources ?? global::Android.Content.Res.Resources.System).DisplayMetrics; }

		public override Size PixelScreenSize => new Size(metrics.WidthPixels, metrics.HeightPixels);
		public override Size ScaledScreenSize => new Size(metrics.WidthPixels / metrics.Density, metrics.HeightPixels / metrics.Density);
		public override double ScalingFactor => metrics.Density;
	}

	/// <summary>Animation frames: a signal every 16 ms on the main loop while animations run.</summary>
	sealed class AndroidTicker : Ticker
	{
		readonly Handler handler = new Handler(Looper.MainLooper);
		bool enabled;

		protected override void EnableTimer()
		{
			if (enabled)
				return;
			enabled = true;
			void Frame()
			{
				if (!enabled)
					return;
				SendSignals(Environment.TickCount64);
				handler.PostDelayed(Frame, 16);
			}
			// Frames come from a fixed 16 ms delay here, unlike Xamarin.Forms, whose ticker is
			// driven by the animator's frame callbacks.
			handler.PostDelayed(Frame, 16);
		}

		protected override void DisableTimer() => enabled = false;
	}
}
