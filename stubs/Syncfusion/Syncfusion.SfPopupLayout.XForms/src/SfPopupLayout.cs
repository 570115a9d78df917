// Stand-in for Syncfusion.XForms.PopupLayout.SfPopupLayout: a plain Forms layout around the page
// content.
using Xamarin.Forms;

namespace Syncfusion.XForms.PopupLayout
{
    public class SfPopupLayout : ContentView
    {
    }
}
