/*
 * Code-behind for a XAML page bound to the Org AppointmentCancelPageViewModel; the constructor
 * only loads the markup.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Org.Appointment;
using Galralio.Views.Base;
using System.Diagnostics.CodeAnalysis;

namespace Galralio.Views.Pages.Org.Appointment
{
    [PagePresentation(typeof(AppointmentCancelPageViewModel))]
    public partial class AppointmentCancelPage : ToolbarContentPage<AppointmentCancelPageViewModel>
    {
        [SuppressMessage("ReSharper", "MemberCanBeProtected.Global")]
        public AppointmentCancelPage()
        {
			InitializeComponent();
        }
    }
}
