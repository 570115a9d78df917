using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.Partner.Appointment
{
    /// <summary>
    /// View model of the appointment creation screen for a partner; its page binds nothing beyond the base page.
    /// </summary>
    public class AppointmentCreationPageViewModel : BasePageViewModel
    {
    }
}
