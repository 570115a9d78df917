/*
 * Constructs a view whose layout is loaded from build-time-compiled XAML by InitializeComponent in
 * its constructor.
 */
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Subscriptions.Items
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProgressItem2View
    {
        public ProgressItem2View()
        {
            InitializeComponent();
        }
    }
}
