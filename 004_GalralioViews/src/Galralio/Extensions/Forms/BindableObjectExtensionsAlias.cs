// Xamarin.Forms 5 has its own public BindableObjectExtensions in the Xamarin.Forms namespace, which
// every view also imports; the app's BindableObjectExtensions.Create(...) calls mean the app's
// class.
global using BindableObjectExtensions = Galralio.Extensions.Forms.BindableObjectExtensions;
