/*
 * Shows one service item in a frame bound to its view model, painting the background solid or,
 * when a second color exists, as a horizontal gradient.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Galralio.Core.Resources;
using Galralio.Core.ViewModels.Services;

namespace Galralio.Views.Pages.Services
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServicesSmallItemView : Frame
    {
        public ServicesSmallItemView(ServicePageItemVm item)
        {
            BindingContext = item;
            InitializeComponent();
            // Set after InitializeComponent so it overrides any background the XAML sets.
            Background = GetBackground(item);
        }

        public static Brush GetBackground(ServicePageItemVm item)
        {
            if (item.Background2 == null)
                return new SolidColorBrush(item.Background);

            // Runs left to right: the first color holds until 10% of the width, then blends into
            // the second.
            return new LinearGradientBrush(new GradientStopCollection()
            {
                new GradientStop(item.Background, 0.1f),
                new GradientStop(item.Background2.Value, 1)
            }, new Point(0, 0), new Point(1, 0));
        }
    }
}
