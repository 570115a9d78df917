// Stand-in for ReactiveUI.XamForms' registrations: registers the Xamarin.Forms activation fetcher
// and main-thread scheduler with ReactiveUI as soon as this assembly is loaded. The class is not
// named "Registrations": ReactiveUI 20 looks that name up in this assembly and casts it to an
// interface of its own that only its friend assemblies may implement.
using System.Runtime.CompilerServices;
using ReactiveUI;
using Splat;
using Xamarin.Forms;

namespace ReactiveUI.XamForms
{
    public static class XamFormsRegistrations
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
