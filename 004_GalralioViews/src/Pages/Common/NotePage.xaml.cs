/*
 * Shows a Xamarin.Forms note page bound to NotePageViewModel that focuses its editor on display
 * and runs the view model's SaveCommand when the editor reports Completed.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.Navigation.Attributes;

namespace Galralio.Views.Pages.Common
{
    [PagePresentation(typeof(NotePageViewModel))]
    public partial class NotePage : Base.ToolbarContentPage<NotePageViewModel>
    {
        public  NotePage() : base(false)
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // This runs on each appearance, so coming back to this page also puts focus back on
            // the editor.
            NoteEditor.Focus();
        }

        void NoteEditor_Completed(object sender, EventArgs e)
        {
            ViewModel.SaveCommand.InvokeCommand();
        }
    }
}
