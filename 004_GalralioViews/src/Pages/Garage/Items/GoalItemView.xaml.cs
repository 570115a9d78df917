/*
 * Grid whose layout comes entirely from its XAML markup, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Garage.Items
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GoalItemView : Grid
    {
        public GoalItemView()
        {
            // Without this call, none of the XAML-declared children are created.
            InitializeComponent();
        }
    }
}
