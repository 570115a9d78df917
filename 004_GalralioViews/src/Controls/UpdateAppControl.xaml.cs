/*
 * Code-behind for a Grid control whose content is declared in XAML.
 */
using Xamarin.Forms;

namespace Galralio.Views.Controls {
    public partial class UpdateAppControl : Grid {
        public UpdateAppControl() {
            // Loads the XAML-declared children; without this call the grid stays empty.
            InitializeComponent();
        }
    }
}
