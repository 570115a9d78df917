/*
 * Code-behind for a XAML-defined view derived from LightGrid, with no logic beyond loading its
 * markup.
 */
using Galralio.Views.Controls;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Subscriptions.Items
{
    public partial class ReportItemView : LightGrid
    {
        public ReportItemView()
        {
            // Loads the paired XAML, so its declared elements exist after construction.
            InitializeComponent();
        }
    }
}
