/*
 * Code-behind for a XAML page bound to the Org AppointmentPageViewModel; the constructor only
 * loads the markup.
 */
using System.Diagnostics.CodeAnalysis;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Org.Appointment;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Org.Appointment
{
    [PagePresentation(typeof(AppointmentPageViewModel))]
    public partial class AppointmentPage : ToolbarContentPage<AppointmentPageViewModel>
    {
        [SuppressMessage("ReSharper", "MemberCanBeProtected.Global")]
        public AppointmentPage()
        {
			InitializeComponent();
        }
    }
}
