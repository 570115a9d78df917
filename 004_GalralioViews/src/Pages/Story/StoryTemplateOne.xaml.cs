/*
 * Code-behind for a XAML layout built on LightGrid; the constructor only loads its markup.
 */
using Galralio.Views.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Story
{
    public partial class StoryTemplateOne : LightGrid
    {
        public StoryTemplateOne()
        {
            InitializeComponent();
        }
    }
}
