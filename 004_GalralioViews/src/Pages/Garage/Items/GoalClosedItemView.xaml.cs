/*
 * Grid-based view whose layout comes from compiled XAML, loaded when the view is constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Garage.Items
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GoalClosedItemView : Grid
    {
        public GoalClosedItemView()
        {
            // Without this call, the elements declared in XAML are never created.
            InitializeComponent();
        }
    }
}
