// Stand-in for Xamarin.CommunityToolkit.Helpers.XCT: the toolkit's start call; nothing here needs
// setting up, so it only marks the toolkit as started.
namespace Xamarin.CommunityToolkit.Helpers
{
    public static class XCT
    {
        public static bool IsInitialized { get; private set; }

        public static void Init()
        {
            IsInitialized = true;
        }
    }
}
