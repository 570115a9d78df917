/*
 * View that exposes one bindable FilePath string and has no drawing or loading code of its own
 * here.
 */
using Galralio.Extensions.Forms;
using Xamarin.Forms;

namespace Galralio.Views.Controls
{
    public class PdfView : View
    {
        /// <summary>
        /// Default binding mode is OneTime, so a binding sets the path once and later changes on
        /// the source are not pushed to the view.
        /// </summary>
        public static readonly BindableProperty FilePathProperty =
            BindableObjectExtensions.Create<string, PdfView>(nameof(FilePath),
                                                              defaultBindingMode: BindingMode.OneTime );

        public string FilePath
        {
            get => (string)GetValue( FilePathProperty );
            set => SetValue( FilePathProperty, value );
        }
    }
}
