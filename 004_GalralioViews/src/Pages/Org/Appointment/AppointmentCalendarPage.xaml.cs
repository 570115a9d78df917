/*
 * Code-behind for a XAML page bound to the Org AppointmentCalendarPageViewModel; the constructor
 * only loads the markup.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Org.Appointment;
using Galralio.Views.Base;
using System.Diagnostics.CodeAnalysis;

namespace Galralio.Views.Pages.Org.Appointment
{
    [PagePresentation(typeof(AppointmentCalendarPageViewModel))]
    public partial class AppointmentCalendarPage : ToolbarContentPage<AppointmentCalendarPageViewModel>
    {
        [SuppressMessage("ReSharper", "MemberCanBeProtected.Global")]
        public AppointmentCalendarPage()
        {
			InitializeComponent();
        }
    }
}
