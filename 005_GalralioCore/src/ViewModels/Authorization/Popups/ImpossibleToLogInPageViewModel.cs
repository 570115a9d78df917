/*
 * Overlay shown when login cannot proceed. Its only action sends a ban_popup problem event and
 * pushes the support chat page.
 */
using System.Reactive;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.Authorization.Popups
{
    public class ImpossibleToLogInPageViewModel : BaseOverlayVm<Unit, Unit>
    {
        public ImpossibleToLogInPageViewModel() =>
            OpenChatCommand = this.CreateCommandFromTask(OpenChatAsync);

        public ICommand OpenChatCommand { get; }

        /// <summary>
        /// The overlay takes no data, so there is nothing to update.
        /// </summary>
        public override void UpdateData(Unit parameter)
        {
        }

        private Task OpenChatAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraAuthorizationProblemsV1("ban_popup"));
            return NavigationManager.ShowSupportChatPageAsync(NavigationType.Push);
        }
    }
}
