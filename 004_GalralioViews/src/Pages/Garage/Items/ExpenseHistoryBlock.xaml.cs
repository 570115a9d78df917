/*
 * Code-behind for a Grid whose contents are declared in its XAML, which is compiled at build time.
 */
using Galralio.Core.ViewModels.Garage.Items;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Garage.Items
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExpenseHistoryBlock : Grid
    {
        /// <summary>
        /// InitializeComponent loads the XAML-declared children; without it the grid would stay
        /// empty.
        /// </summary>
        public ExpenseHistoryBlock() => InitializeComponent();
    }
}
