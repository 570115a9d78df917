/*
 * A grid-based row view whose left and right margins are the widths of two columns declared in its
 * compiled XAML.
 */
using System.Reactive;
using Galralio.Core.Resources;
using Galralio.Core.ViewModels.Checks;
using ReactiveUI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.CarChecks
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChecksHistoryItemView : Grid
    {
        public ChecksHistoryItemView()
        {
            // Must run first, because it creates the LeftColumn and RightColumn fields that the
            // margin properties read and write.
            InitializeComponent();
        }

        public double LeftMargin
        {
            get => LeftColumn.Width.Value;
            // The double converts to an absolute-width GridLength, so 12 gives a fixed 12-unit
            // column.
            set => LeftColumn.Width = value;
        }

        public double RightMargin
        {
            get => RightColumn.Width.Value;
            set => RightColumn.Width = value;
        }

        public bool SkipOutdatedCheck { get; set; }
    }
}
