/*
 * Code-behind for a XAML page bound to the Org AppointmentDetailsPageViewModel; the constructor
 * only loads the markup.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Org.Appointment;
using Galralio.Views.Base;
using System.Diagnostics.CodeAnalysis;

namespace Galralio.Views.Pages.Org.Appointment
{
    [PagePresentation(typeof(AppointmentDetailsPageViewModel))]
    public partial class AppointmentDetailsPage : ToolbarContentPage<AppointmentDetailsPageViewModel>
    {
        [SuppressMessage("ReSharper", "MemberCanBeProtected.Global")]
        public AppointmentDetailsPage()
        {
			InitializeComponent();
        }
    }
}
