/*
 * Code-behind for a view deriving from Controls.LightGrid, with its layout defined in the paired
 * XAML.
 */
namespace Galralio.Views.Cells.Market
{
    public partial class SimilarAdvertItemView : Controls.LightGrid
    {
        public SimilarAdvertItemView()
        {
            // Builds the XAML-declared children, which must happen before any named element is
            // used.
            InitializeComponent();
        }
    }
}
