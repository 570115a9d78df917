using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.Org.Appointment
{
    /// <summary>
    /// View model of the appointment creation screen for an organisation; its page binds nothing beyond the base page.
    /// </summary>
    public class AppointmentCreationPageViewModel : BasePageViewModel
    {
    }
}
