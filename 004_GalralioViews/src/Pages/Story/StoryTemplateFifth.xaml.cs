/*
 * Code-behind for a Grid whose layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Story
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class StoryTemplateFifth : Grid
	{
		public StoryTemplateFifth()
		{
			// Builds the XAML-declared children into this grid.
			InitializeComponent();
		}
	}
}
