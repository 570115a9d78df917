/*
 * Code-behind whose layout is declared in XAML and compiled at build time, on a LightGrid base.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Story
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StoryTemplateThree : Controls.LightGrid
    {
        public StoryTemplateThree()
        {
            // Builds the XAML-declared children; named elements are null until this call runs.
            InitializeComponent();
        }
    }
}
