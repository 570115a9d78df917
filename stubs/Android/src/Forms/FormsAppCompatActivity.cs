// Stand-in for Xamarin.Forms.Platform.Android.FormsAppCompatActivity: the activity that hosts
// the Forms application. LoadApplication makes it current and shows its MainPage; the activity's
// lifecycle sends the application's start, sleep and resume, and app links go to the application.
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using AndroidX.AppCompat.App;

namespace Xamarin.Forms.Platform.Android
{
	public partial class FormsAppCompatActivity : AppCompatActivity
	{
		Xamarin.Forms.Application application;
		bool started;

		public FormsAppCompatActivity() { }
		protected FormsAppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public static int TabLayoutResource { get; set; }
		public static int ToolbarResource { get; set; }

		/// <summary>Raised when the shown MainPage changes.</summary>
		public event EventHandler MainPageChanged;

		protected void LoadApplication(Xamarin.Forms.Application application)
		{
			if (application == null)
				throw new ArgumentNullException(nameof(application));
			if (this.application != null)
				this.application.PropertyChanged -= OnApplicationPropertyChanged;
			this.application = application;
			Xamarin.Forms.Application.Current = application;
			application.PropertyChanged += OnApplicationPropertyChanged;
			SetMainPage();
		}

		void OnApplicationPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(Xamarin.Forms.Application.MainPage))
				SetMainPage();
		}

		readonly System.Collections.Generic.List<Page> modals = new System.Collections.Generic.List<Page>();

		/// <summary>The page on top: the last modal page, else the MainPage.</summary>
		public Page TopPage => modals.Count > 0 ? modals[modals.Count - 1] : application?.MainPage;

		void SetMainPage()
		{
			application.NavigationProxy.Inner = new ModalNavigation(this);
			modals.Clear();
			ShowTop();
		}

		/// <summary>Shows the top page as the activity's content, at the screen's size; the page that was shown before is detached (it disappears).</summary>
		void ShowTop()
		{
			var page = TopPage;
			if (page == null) {
				SetContentView(null);
			} else {
				var renderer = Platform.GetRenderer(page);
				if (renderer == null) {
					renderer = Platform.CreateRendererWithContext(page, this);
					Platform.SetRenderer(page, renderer);
				}
				if (ContentView != renderer.View) {
					if (renderer.View.Parent is global::Android.Views.ViewGroup parent)
						parent.RemoveView(renderer.View);
					SetContentView(renderer.View);
				}
				// As Android lays the activity's content out: the page takes the phone's screen.
				page.Layout(new Rectangle(Point.Zero, Device.Info.ScaledScreenSize));
			}
			MainPageChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>The platform's modal navigation: a modal page covers the pages below it until it is popped.</summary>
		sealed class ModalNavigation : INavigation
		{
			readonly FormsAppCompatActivity activity;

			public ModalNavigation(FormsAppCompatActivity activity) { this.activity = activity; }

			public System.Collections.Generic.IReadOnlyList<Page> ModalStack => activity.modals.ToArray();
			public System.Collections.Generic.IReadOnlyList<Page> NavigationStack => new Page[0];

			public System.Threading.Tasks.Task PushModalAsync(Page modal) => PushModalAsync(modal, true);

			public System.Threading.Tasks.Task PushModalAsync(Page modal, bool animated)
			{
				activity.modals.Add(modal);
				activity.ShowTop();
				return System.Threading.Tasks.Task.CompletedTask;
			}

			public System.Threading.Tasks.Task<Page> PopModalAsync() => PopModalAsync(true);

			public System.Threading.Tasks.Task<Page> PopModalAsync(bool animated)
			{
				if (activity.modals.Count == 0)
					return System.Threading.Tasks.Task.FromResult<Page>(null);
				var modal = activity.modals[activity.modals.Count - 1];
				activity.modals.RemoveAt(activity.modals.Count - 1);
				activity.ShowTop();
				var renderer = Platform.GetRenderer(modal);
				Platform.SetRenderer(modal, null);
				renderer?.Dispose();
				return System.Threading.Tasks.Task.FromResult(modal);
			}

			static Exception Global(string what) => new InvalidOperationException(what + " is not supported globally on Android, please use a NavigationPage.");
			public void InsertPageBefore(Page page, Page before) => throw Global("InsertPageBefore");
			public System.Threading.Tasks.Task<Page> PopAsync() => throw Global("PopAsync");
			public System.Threading.Tasks.Task<Page> PopAsync(bool animated) => throw Global("PopAsync");
			public System.Threading.Tasks.Task PopToRootAsync() => throw Global("PopToRootAsync");
			public System.Threading.Tasks.Task PopToRootAsync(bool animated) => throw Global("PopToRootAsync");
			public System.Threading.Tasks.Task PushAsync(Page page) => throw Global("PushAsync");
			public System.Threading.Tasks.Task PushAsync(Page page, bool animated) => throw Global("PushAsync");
			public void RemovePage(Page page) => throw Global("RemovePage");
		}

		protected override void OnStart()
		{
			base.OnStart();
			if (application == null)
				return;
			if (!started) {
				started = true;
				application.SendStart();
			} else {
				application.SendResume();
			}
		}

		protected override void OnStop()
		{
			base.OnStop();
			application?.SendSleep();
		}

		protected override void OnNewIntent(Intent intent)
		{
			base.OnNewIntent(intent);
			if (application != null && intent?.Action == Intent.ActionView && intent.Data != null)
				application.SendOnAppLinkRequestReceived(new Uri(intent.Data.ToString()));
		}

		/// <summary>The back key: the page may handle it; otherwise the top page is popped, or the activity ends.</summary>
		public override void OnBackPressed()
		{
			var page = TopPage;
			if (page == null) {
				base.OnBackPressed();
				return;
			}
			if (page.SendBackButtonPressed())
				return;
			if (modals.Count > 0) {
				application.NavigationProxy.PopModalAsync();
				return;
			}
			base.OnBackPressed();
		}
	}
}

namespace Xamarin.Essentials
{
	/// <summary>Stand-in for Xamarin.Essentials.Platform on Android: the current activity and the permission results.</summary>
	public static partial class Platform
	{
		static Activity currentActivity;

		public static Activity CurrentActivity => currentActivity ?? ActivityThread.CurrentActivity;
		public static Context AppContext => global::Android.App.Application.Context;

		public static void Init(Activity activity, Bundle bundle) => currentActivity = activity;
		public static void Init(global::Android.App.Application application) { }

		public static void OnRequestPermissionsResult(int requestCode, string[] permissions, global::Android.Content.PM.Permission[] grantResults) { }
	}
}
