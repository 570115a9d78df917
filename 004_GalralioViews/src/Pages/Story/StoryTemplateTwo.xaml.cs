/*
 * Code-behind that builds this LightGrid-derived view from its paired XAML markup.
 */
using Galralio.Views.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Story
{
    public partial class StoryTemplateTwo : LightGrid
    {
        public StoryTemplateTwo()
        {
            // Loads the paired XAML layout into this instance.
            InitializeComponent();
        }
    }
}
