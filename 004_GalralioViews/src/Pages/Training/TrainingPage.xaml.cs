/*
 * Code-behind for the training page, tied to TrainingPageViewModel by its attribute, that resizes
 * a grid row by a given keyboard height.
 */
using Galralio.Common.Helpers;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Training;
using System.Diagnostics.CodeAnalysis;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Training
{
    [SuppressMessage("Needs handling", "CA1031:Do not catch general exception types", Justification = "<Ожидание>")]
    [PagePresentation(typeof(TrainingPageViewModel))]
    public partial class TrainingPage
    {
        public TrainingPage()
            : base(false)
        {
            InitializeComponent();
        }

        protected override void SetKeyboardCompensation(double height)
        {
            // GridLength(double) gives an absolute height, so a height of 0 collapses the row.
            KeyboardCompensationRow.Height = new GridLength(height);
        }
    }
}
