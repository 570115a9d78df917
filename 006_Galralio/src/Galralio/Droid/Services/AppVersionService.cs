/*
 * Enforces a minimum app version on Android. When HProvider.Shared.IsPushServicesAvailable is
 * true, it asks Google Play for update info. If an update is available or already in progress and
 * immediate updates are allowed, it starts an immediate in-app update through the activity's
 * result launcher. Otherwise it navigates to UpdateAppPageViewModel. Both paths first consult the
 * base class's CheckNeedUpdate, and both send a LorvitraSystemForceUpdateV1 clickstream event
 * before acting.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using AndroidX.Lifecycle;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Logger;
using Galralio.Core.IoC.Base;
using Galralio.Core.Models;
using Galralio.Core.Navigation;
using Galralio.Core.Services.Platform;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Common;
using Galralio.Droid;
using Galralio.Droid.Listeners;
using Serilog;
using Xamarin.Essentials;
using Xamarin.Forms.Internals;
using Xamarin.Google.Android.Play.Core.AppUpdate;
using Xamarin.Google.Android.Play.Core.Install.Model;

namespace Galralio.Droid.Services
{
    [Android.Runtime.Preserve(AllMembers = true)]
    public class AppVersionService : BaseAppVersionService
    {
        public AppVersionService(ISettingsService settings) : base(settings)
        {
        }

        public override Task CheckAndRequestUpdateAsync(IMinAppVersion minAppVersion)
        {
            var minVersion = minAppVersion.MinVersion;

            // A missing minimum version means there is no requirement, so neither path runs.
            if (minVersion == null)
            {
                return Task.CompletedTask;
            }

            var isPushServicesAvailable = HProvider.Shared.IsPushServicesAvailable;

            if (isPushServicesAvailable)
            {
                if (!CheckNeedUpdate(minVersion))
                {
                    return Task.CompletedTask;
                }

                var currentActivity = Platform.CurrentActivity;

                if (currentActivity is not MainActivity activity)
                {
                    return Task.CompletedTask;
                }

                // Sent before Play is queried, so the event is recorded even when Play later
                // reports no update.
                var info = $"IsPushServicesAvailable:{isPushServicesAvailable}; Download from Google Play";
                ClickstreamProvider.Instance.Send(new LorvitraSystemForceUpdateV1(info: info));

                var manager = AppUpdateManagerFactory.Create(activity);

                // Only onSuccess is supplied. The callback runs asynchronously, after this method
                // has already returned a completed task.
                var trashHolder = new GmsTaskListener(
                    onSuccess: obj =>
                    {
                        if (obj is not AppUpdateInfo result)
                        {
                            return;
                        }

                        // AllowUpdate gates repeated launches: it is set to false below before the
                        // flow starts, so later success callbacks on the same activity stop here.
                        // The resumed check keeps the flow from launching over a backgrounded
                        // activity.
                        if (!activity.AllowUpdate || !activity.Lifecycle.CurrentState.IsAtLeast(Lifecycle.State.Resumed))
                        {
                            return;
                        }

                        var availability = result.UpdateAvailability();
                        var immediateAllowed = result.IsUpdateTypeAllowed(AppUpdateType.Immediate);

                        logger.InformationEx($"availability: {availability}");
                        logger.InformationEx($"immediateAllowed: {immediateAllowed}");

                        // Example: UpdateAvailable with immediateAllowed false starts nothing.
                        // DeveloperTriggeredUpdateInProgress with immediateAllowed true restarts
                        // the immediate flow.
                        if ((availability.Equals(UpdateAvailability.UpdateAvailable)
                             || availability.Equals(UpdateAvailability.DeveloperTriggeredUpdateInProgress))
                            & immediateAllowed)
                        {
                            activity.AllowUpdate = false;
                            manager.StartUpdateFlowForResult(result, activity.InAppUpdateResultLauncher, AppUpdateOptions.NewBuilder(AppUpdateType.Immediate).Build());
                            // A second event, constructed with true, records that the update flow
                            // was started.
                            ClickstreamProvider.Instance.Send(new LorvitraSystemForceUpdateV1(true));
                        }
                    });

                var request = manager.GetAppUpdateInfo();

                request
                    .AddOnSuccessListener(trashHolder)
                    .AddOnCompleteListener(trashHolder)
                    .AddOnFailureListener(trashHolder)
                    .AddOnCanceledListener(trashHolder);
            }
            else if (CheckNeedUpdate(minVersion))
            {
                try
                {
                    var uri = "market://details?id=ru.galralio.new";
                    var info = $"IsPushServicesAvailable:{isPushServicesAvailable}; Uri:{uri}";
                    ClickstreamProvider.Instance.Send(new LorvitraSystemForceUpdateV1(info: info));
                    // The returned task is the navigation itself. If the navigation manager
                    // resolves to null, the method completes without navigating.
                    return BaseCompositionRoot.Container.Resolve<INavigationManager>()?.NavigateAsync<UpdateAppPageViewModel>()
                           ?? Task.CompletedTask;
                }
                catch (Exception ex)
                {
                    // Resolution or navigation failures are logged and not rethrown, and the
                    // method then returns a completed task.
                    logger.Error(ex);
                }
            }

            return Task.CompletedTask;
        }
    }
}
