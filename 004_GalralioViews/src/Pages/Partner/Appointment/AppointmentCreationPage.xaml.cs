/*
 * Code-behind for a XAML page bound to the Partner AppointmentCreationPageViewModel; it shares its
 * class name with the Org page, and the namespace keeps them apart.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Partner.Appointment;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Partner.Appointment
{
    [PagePresentation(typeof(AppointmentCreationPageViewModel))]
    public partial class AppointmentCreationPage : ToolbarContentPage<AppointmentCreationPageViewModel>
    {
        public AppointmentCreationPage()
        {
			InitializeComponent();
        }
    }
}
