/*
 * Code-behind for a XAML-defined story layout, with its markup compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Story
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StoryTemplateFourth : Controls.LightGrid
    {
        public StoryTemplateFourth()
        {
            // Builds the child elements declared in the XAML; they don't exist until this runs.
            InitializeComponent();
        }
    }
}
