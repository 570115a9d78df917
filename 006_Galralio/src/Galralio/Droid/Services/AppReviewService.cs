/*
 * Starts the Google Play in-app review flow on the current MainActivity. It requests a ReviewInfo
 * asynchronously, and when that task succeeds and the activity is still at least resumed, it
 * launches the review flow with it. A failed request that carries a ReviewException is logged with
 * its error code and name. Nothing is returned to the caller, so RequestReview only starts the
 * process.
 */
using System;
using AndroidX.Lifecycle;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Logger;
using Galralio.Core.Services.Platform;
using Galralio.Droid.Listeners;
using Serilog;
using Xamarin.Essentials;
using Xamarin.Forms.Internals;
using Xamarin.Google.Android.Play.Core.Review;

namespace Galralio.Droid.Services
{
    [Preserve(AllMembers = true)]
    public class AppReviewService : IAppReviewService
    {
        private readonly ILogger _logger;

        public AppReviewService()
        {
            _logger = this.Logger();
        }

        public void RequestReview()
        {
            var currentActivity = Platform.CurrentActivity;

            // When the foreground activity is missing or is not MainActivity, no review is
            // requested.
            if (currentActivity is not MainActivity activity)
            {
                return;
            }

            var manager = ReviewManagerFactory.Create(activity);

            var request = manager.RequestReviewFlow();

            // The same listener is attached as the success, complete, failure and cancel listener.
            // Only its onComplete callback is supplied, and that callback inspects the task
            // itself.
            var trashHolder = new GmsTaskListener(onComplete: task =>
            {
                if (task.IsSuccessful && task.Result is ReviewInfo reviewInfo)
                {
                    // Launching the flow over a paused or stopped activity is skipped, since the
                    // request can finish after the user has left the screen.
                    if (!activity.Lifecycle.CurrentState.IsAtLeast(Lifecycle.State.Resumed))
                    {
                        return;
                    }

                    // We can get the ReviewInfo object
                    var flow = manager.LaunchReviewFlow(activity, reviewInfo);

                    // The review flow's outcome is not acted on; this empty listener is only
                    // attached to the returned task.
                    var holder = new GmsTaskListener(onComplete: p =>
                    {
                    });

                    flow
                        .AddOnSuccessListener(holder)
                        .AddOnCompleteListener(holder)
                        .AddOnFailureListener(holder)
                        .AddOnCanceledListener(holder);

                    return;
                }

                if (task.Exception is ReviewException reviewEx)
                {
                    var errorCode = reviewEx.ErrorCode;
                    // Known codes map to their enum names for the log. Any other value is logged
                    // as "Unknown error" next to the raw code.
                    var errorCodeStr = errorCode switch
                    {
                        ReviewErrorCode.InternalError => nameof(ReviewErrorCode.InternalError),
                        ReviewErrorCode.InvalidRequest => nameof(ReviewErrorCode.InvalidRequest),
                        ReviewErrorCode.NoError => nameof(ReviewErrorCode.NoError),
                        ReviewErrorCode.PlayStoreNotFound => nameof(ReviewErrorCode.PlayStoreNotFound),
                        _ => "Unknown error"
                    };

                    _logger.Error(reviewEx, "Error {ErrorCode} {ErrorCodeName}", errorCode, errorCodeStr);
                }
            });

            request
                .AddOnSuccessListener(trashHolder)
                .AddOnCompleteListener(trashHolder)
                .AddOnFailureListener(trashHolder)
                .AddOnCanceledListener(trashHolder);
        }
    }
}
