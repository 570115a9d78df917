/*
 * Builds a Xamarin.Forms resource dictionary whose contents come from its paired XAML via
 * InitializeComponent.
 */
using Xamarin.Forms;

namespace Galralio.Views.Styles.UiKit
{
    public partial  class HThemeResources : ResourceDictionary
    {
        public HThemeResources()
        {
            InitializeComponent();
        }
    }
}
