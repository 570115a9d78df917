// Stand-in for ReactiveUI.XamForms.Registrations: registers the Xamarin.Forms activation fetcher
// and main-thread scheduler with ReactiveUI as soon as this assembly is loaded.
using System.Runtime.CompilerServices;
using ReactiveUI;
using Splat;
using Xamarin.Forms;

namespace ReactiveUI.XamForms
{
    public static class Registrations
    {
#pragma warning disable CA2255 // the registration must run before the first page is made
        [ModuleInitializer]
#pragma warning restore CA2255
        internal static void Register()
        {
            Locator.CurrentMutable.RegisterConstant(new ActivationForViewFetcher(), typeof(IActivationForViewFetcher));
            RxApp.MainThreadScheduler = new XamarinDispatcherScheduler(() => Device.PlatformServices != null);
        }
    }
}
