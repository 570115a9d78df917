using Xamarin.Forms.Xaml;

// Every XAML file of the app is compiled at build time (XamlC), so a XAML fault fails the build.
[assembly: XamlCompilation(XamlCompilationOptions.Compile)]
