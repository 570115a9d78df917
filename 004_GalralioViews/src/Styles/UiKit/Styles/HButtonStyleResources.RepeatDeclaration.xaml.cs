using Galralio.Core.Enums;
using Galralio.Plugin.PlatformHelper;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Styles.UiKit.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HButtonStyleResources : ResourceDictionary
    {
    }
}
