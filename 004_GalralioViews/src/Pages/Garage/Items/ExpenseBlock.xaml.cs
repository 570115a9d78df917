/*
 * A Grid whose children and layout come from its XAML, which is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Garage.Items
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExpenseBlock : Grid
    {
        public ExpenseBlock()
        {
            InitializeComponent();
        }
    }
}
