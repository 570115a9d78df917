/*
 * Loads the XAML-defined resources of HFieldStyleResources into this dictionary at runtime.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Styles.UiKit.Styles
{
    public partial class HFieldStyleResources : ResourceDictionary
    {
        void __InitComponentRuntime()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(HFieldStyleResources));
        }
    }
}
