/*
 * Attaches a tap handler that fires only after a given number of taps. On iOS it uses the
 * recognizer's own NumberOfTapsRequired. Elsewhere it counts single taps itself, measuring time
 * from a stopwatch started here.
 */
using System;
using System.Diagnostics;
using Galralio.Core;
using Xamarin.Forms;

namespace Galralio.Common;

public static class GestureRecognizerExtensions
{
    public static EventHandler HandleMultiTap(this TapGestureRecognizer tap, EventHandler handler, int numberOfTapsRequired)
    {
        if (tap == null || handler == null) return null;

        if (HProvider.Shared.DevicePlatform == Galralio.Core.Common.HDevicePlatform.iOS)
        {
            tap.Tapped += handler;
            tap.NumberOfTapsRequired = numberOfTapsRequired;
            return handler;
        }
        
        var numberOfTaps = 0;
        var lastTapTime = 0L;

        var stopWatch = new Stopwatch();
        stopWatch.Start();

        EventHandler handleTaps = (sender, ev) =>
        {
            // A gap over 1000 ms restarts the count. With 2 required, taps 600 ms apart fire the
            // handler, while taps 1500 ms apart leave the count at 1.
            if (stopWatch.ElapsedMilliseconds - lastTapTime > 1000L)
            {
                numberOfTaps = 0;
            }

            ++numberOfTaps;
            lastTapTime = stopWatch.ElapsedMilliseconds;

            if (numberOfTaps >= numberOfTapsRequired && numberOfTaps <= numberOfTapsRequired)
            {
                numberOfTaps = 0;

                handler(sender, ev);
            }
        };

        tap.Tapped += handleTaps;
        tap.NumberOfTapsRequired = 1;
        // This is the delegate attached to Tapped, so the caller must pass it to -= to detach.
        return handleTaps;
    }
}
