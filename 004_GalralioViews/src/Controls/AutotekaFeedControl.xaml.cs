/*
 * A StackLayout whose child views come from its paired XAML markup.
 */
using Xamarin.Forms;

namespace Galralio.Views.Controls {
    public partial class AutotekaFeedControl : StackLayout {
        public AutotekaFeedControl() {
            // Builds the XAML-declared children; without it the layout stays empty.
            InitializeComponent();
        }
    }
}
