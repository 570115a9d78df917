using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using AndroidX.Activity.Result;
using AndroidX.Activity.Result.Contract;
using Galralio.Core.Common.Helpers;
using Galralio.Droid.Callbacks;
using Galralio.Droid.Extensions;
using Galralio.Droid.Utils;
using Xamarin.Forms.Platform.Android;

namespace Galralio.Droid;

/// <summary>
/// The activity that Android starts: it loads the Forms app, hands it app links and opened push
/// messages, and passes permission results on to Essentials.
/// </summary>
[Activity(MainLauncher = true, LaunchMode = LaunchMode.SingleTop,
    ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize)]
[IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable }, DataScheme = "galralio")]
public class MainActivity : FormsAppCompatActivity
{
    public static MainActivity CurrentActivity { get; private set; }

    /// <summary>
    /// AppVersionService clears this before it starts the in-app update flow; it is set again when
    /// the flow returns its result.
    /// </summary>
    public bool AllowUpdate { get; set; } = true;

    public ActivityResultLauncher InAppUpdateResultLauncher { get; private set; }

    protected override void OnCreate(Bundle savedInstanceState)
    {
        base.OnCreate(savedInstanceState);
        CurrentActivity = this;

        InAppUpdateResultLauncher = RegisterForActivityResult(
            new ActivityResultContracts.StartIntentSenderForResult(),
            new ActivityResultCallback<ActivityResult>(_ => AllowUpdate = true));

        Xamarin.Essentials.Platform.Init(this, savedInstanceState);
        global::Xamarin.Forms.Forms.Init(this, savedInstanceState);

        var app = new App();
        LoadApplication(app);

        // After the app is loaded: a token that arrives goes to the app's container.
        NotificationUtils.CreateNotificationChannel(this);
        NotificationUtils.InitTokenListener();

        // A link that started the activity; links that come later arrive through OnNewIntent.
        if (Intent?.Action == Intent.ActionView && Intent.Data != null)
        {
            app.AppLinkRequest(new Uri(Intent.Data.ToString()));
        }

        OpenNotification(Intent);
    }

    protected override void OnNewIntent(Intent intent)
    {
        base.OnNewIntent(intent);
        OpenNotification(intent);
    }

    public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
    {
        Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
    }

    // A tapped push notification opens the activity with the message's data as extras.
    private static void OpenNotification(Intent intent)
    {
        if (intent?.Extras is { IsEmpty: false } extras)
        {
            NotificationHelper.Instance.ProcessNotificationOpened(extras.ToDictionary());
        }
    }
}
