/*
 * Grid-derived view whose content is defined in its paired XAML markup.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.CarChecks
{
    public partial class AutotekaCheckItemView : Grid
    {
        public AutotekaCheckItemView()
        {
            // Builds the XAML-declared children, which must happen before anything uses them.
            InitializeComponent();
        }
    }
}
