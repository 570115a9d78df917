/*
 * Hides the soft keyboard for the view that currently holds focus in the current activity, then
 * clears focus from the window's root view; any failure is logged, not thrown.
 */
using System;
using Galralio.Core.Common.Logger;
using Galralio.Core.Services.Platform;
using Serilog;
using Xamarin.Forms.Internals;

namespace Galralio.Droid.Services;

[Preserve(AllMembers = true)]
internal sealed class KeyboardHelper : IKeyboardHelper
{
    private ILogger _logger;

    public KeyboardHelper()
    {
        _logger = this.Logger();
    }

    public void HideKeyboard()
    {
        try
        {
            var context = Android.App.Application.Context;
            if (context.GetSystemService(Android.Content.Context.InputMethodService) is Android.Views.InputMethods.InputMethodManager inputMethodManager)
            {
                var currentActivity = Xamarin.Essentials.Platform.CurrentActivity;
                // With no activity or no focused view the token passed is null; focus is cleared
                // afterwards so no field keeps focus once the keyboard is gone.
                inputMethodManager.HideSoftInputFromWindow(currentActivity?.CurrentFocus?.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
                currentActivity?.Window?.DecorView.ClearFocus();
            }
        }
        catch (Exception e)
        {
            _logger.Error(e);
        }
    }
}
