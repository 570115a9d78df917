// Stand-in for Syncfusion.XForms.TextInputLayout.SfTextInputLayout: a plain Forms layout around an
// input view.
using Xamarin.Forms;

namespace Syncfusion.XForms.TextInputLayout
{
    public class SfTextInputLayout : ContentView
    {
    }
}
