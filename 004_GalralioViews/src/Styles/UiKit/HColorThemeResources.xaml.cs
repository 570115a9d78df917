/*
 * Derives from ThemeResourceDictionary, and its constructor loads the entries declared in the
 * paired XAML file.
 */
namespace Galralio.Views.Styles.UiKit
{
    public partial  class HColorThemeResources : Galralio.Views.Theme.ThemeResourceDictionary
    {
        public HColorThemeResources()
        {
            InitializeComponent();
        }
    }
}
