/*
 * Code-behind for a compiled XAML resource dictionary whose entries come from its paired markup.
 */
using Galralio.Core.Enums;
using Galralio.Plugin.PlatformHelper;
using Galralio.Views.Base;
using Galralio.Views.Toolbar;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Styles.UiKit.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HCommonStyleResources : ResourceDictionary
    {
        /// <summary>
        /// Without this call the dictionary stays empty, since the markup is never loaded.
        /// </summary>
        public HCommonStyleResources() => InitializeComponent();
    }
}
