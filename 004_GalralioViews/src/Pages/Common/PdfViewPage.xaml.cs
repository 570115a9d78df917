/*
 * Xamarin.Forms XAML page, linked by its PagePresentation attribute to PdfViewPageVm, over the
 * generic toolbar page base.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Common;
using Galralio.Views.Base;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Common
{
    [PagePresentation(typeof(PdfViewPageVm))]
    public partial class PdfViewPage : ToolbarContentPage<PdfViewPageVm>
    {
        public PdfViewPage() : base(false)
        {
            // Loads the page's XAML markup; named elements stay null until this has run.
            InitializeComponent();
        }
    }
}
