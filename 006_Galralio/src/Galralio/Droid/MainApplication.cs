/*
 * Runs once per process from Android's OnCreate and keeps what it sets up in static holders
 * (HProvider.Shared, Log.Logger, the composition root's hook), not in the instance.
 */
using System;
using Android.App;
using Android.Runtime;
using Com.Adjust.Sdk;
using Galralio.Core;
using Galralio.Core.Common.Logger;
using Galralio.Core.IoC.Base;
using Galralio.Droid.Callbacks;
using Galralio.Droid.IoC;
using Galralio.Droid.Listeners;
using Galralio.Droid.Logger;
using Galralio.Droid.Provider;
using RU.Lantaro.Pub.Sdk;
using Serilog;
using Serilog.Formatting.Display;

namespace Galralio.Droid;

/// <summary>
/// The process's Application: the shared provider, logging, the platform registrations and Adjust
/// and the partner SDK are set up here, before Android creates any activity.
/// </summary>
[Application]
public class MainApplication : Application
{
    /// <summary>
    /// Xamarin.Android needs this handle-and-ownership constructor to create the managed peer of
    /// the Java application object.
    /// </summary>
    public MainApplication(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
    {
    }

    public override void OnCreate()
    {
        base.OnCreate();

        // Both flags are measured once here, so later changes in the device state are not
        // reflected.
        HProvider.Shared = new XamarinProvider
        {
            IsPushServicesAvailable = SystemInfoProvider.IsGoogleServicesAvailable(this),
            IsBackgroundRestricted = SystemInfoProvider.IsBackgroundRestricted(this)
        };

        // Each log line is the message, with strings unquoted and objects as JSON, followed by the
        // exception if there is one.
        Log.Logger = LoggerConfig.Configure()
            .WriteTo.Sink(new LogSink(new MessageTemplateTextFormatter("{Message:lj}{NewLine}{Exception}")))
            .CreateLogger();

        BaseCompositionRoot.RegisterPlatform = RegisterPlatformImplementations.Init;

        Adjust.OnCreate(new AdjustConfig(this, "YOUR_ADJUST_APP_TOKEN", AdjustConfig.EnvironmentProduction));
        RegisterActivityLifecycleCallbacks(new AdjustLifecycleCallbacks());

        var lantaRoListener = new LantaRoListener();
        // One listener object is passed for both listener parameters.
        LantaRo.Instance.Setup(this, "YOUR_LANTARO_APP_ID", null, lantaRoListener, lantaRoListener);
    }
}
