using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.Org.Appointment
{
    /// <summary>
    /// View model of the appointment screen for an organisation; its page binds nothing beyond the base page.
    /// </summary>
    public class AppointmentPageViewModel : BasePageViewModel
    {
    }
}
