/*
 * Code-behind for a XAML page bound to the Org AppointmentCreationPageViewModel; the constructor
 * only loads the markup.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Org.Appointment;
using Galralio.Views.Base;
using System.Diagnostics.CodeAnalysis;

namespace Galralio.Views.Pages.Org.Appointment
{
    [PagePresentation(typeof(AppointmentCreationPageViewModel))]
    public partial class AppointmentCreationPage : ToolbarContentPage<AppointmentCreationPageViewModel>
    {
        [SuppressMessage("ReSharper", "MemberCanBeProtected.Global")]
        public AppointmentCreationPage()
        {
			InitializeComponent();
        }
    }
}
