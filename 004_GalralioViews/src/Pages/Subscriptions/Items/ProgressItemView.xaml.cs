/*
 * Constructs a view whose controls are created from build-time-compiled XAML when
 * InitializeComponent runs.
 */
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Subscriptions.Items
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProgressItemView
    {
        public ProgressItemView()
        {
            InitializeComponent();
        }
    }
}
