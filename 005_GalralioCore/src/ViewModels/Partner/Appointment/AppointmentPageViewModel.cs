using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.Partner.Appointment
{
    /// <summary>
    /// View model of the appointment screen for a partner; its page binds nothing beyond the base page.
    /// </summary>
    public class AppointmentPageViewModel : BasePageViewModel
    {
    }
}
