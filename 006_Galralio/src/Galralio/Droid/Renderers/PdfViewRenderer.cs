/*
 * Shows the file named by the shared PdfView's FilePath in a PDFView inflated from the pdf_view
 * layout. The native control is built once, for the first element. The file is loaded then, and
 * again whenever FilePath changes.
 */
using System.IO;
using Android.Content;
using Android.Views;
using PDFViewAndroid;
using Xamarin.Forms.Platform.Android;
using Galralio.Droid.Extensions;
using Galralio.Views.Controls;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Galralio.Views.Controls.PdfView), typeof(Galralio.Droid.Renderers.PdfViewRenderer))]

namespace Galralio.Droid.Renderers
{
    public class PdfViewRenderer : Xamarin.Forms.Platform.Android.AppCompat.ViewRenderer<PdfView, Android.Views.View>
    {
        private PDFView _pdfView;

        public PdfViewRenderer(Context context) : base(context)
        {
        }

        [System.Obsolete("Obsolete")]
        public PdfViewRenderer()
        {

        }

        protected override Android.Views.View CreateNativeControl()
        {
            return Android.Views.View.Inflate(Context, Resource.Layout.pdf_view, null);
        }
        
        protected override void OnElementChanged(ElementChangedEventArgs<PdfView> e)
        {
            base.OnElementChanged(e);

            // Control already exists on later element changes, so the layout is inflated and the
            // PDFView looked up only once.
            if (Control != null)
                return;

            if (e.NewElement == null)
                return;

            var nativeControl = CreateNativeControl();
            _pdfView = nativeControl.FindViewById<PDFView>(Resource.Id.pdfView);
            SetNativeControl(nativeControl);

            SetFile(e.NewElement.FilePath);
        }
        
        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == PdfView.FilePathProperty.PropertyName && Element != null)
                SetFile(Element.FilePath);
        }
        
        /// <summary>
        /// Ignores blank paths, paths to files that do not exist, and a PDFView for which
        /// IsNotAlive returns true, so the last shown document stays in place.
        /// </summary>
        private void SetFile(string file)
        {
            if (string.IsNullOrWhiteSpace(file) || !File.Exists(file) || _pdfView.IsNotAlive())
                return;

            _pdfView?.FromFile(file).Show();
        }
    }
}
