/*
 * Drives a status overlay that takes a title, a message, a success flag and a bonus flag from its
 * navigation parameter and picks a success or failure icon from them. It can also send the user on
 * to the attach-ID page. Its result type is Unit, so it returns no data to the caller.
 */
using System.Reactive;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.Popups
{
    public class SuccessStatusOverlayVM : BaseOverlayVm<SuccessStatusOverlayNavParam, Unit>
    {
        public string Title { get; private set; } = string.Empty;

        public string Message { get; private set; } = string.Empty;

        public string Image { get; private set; } = string.Empty;

        public bool CanGetDorviraBonuses { get; private set; }

        public bool IsSuccess { get; private set; }

        public override void UpdateData(SuccessStatusOverlayNavParam parameter)
        {
            Title = parameter?.Title;
            Message = parameter?.Message;
            IsSuccess = parameter?.IsSuccess ?? false;
            CanGetDorviraBonuses = parameter?.GetDorviraBonuses ?? false;
            // Picks the success icon only when IsSuccess is exactly true; false or a null
            // parameter both give the failed icon.
            Image = parameter?.IsSuccess == true ? "ic_task_success" : "ic_task_failed";
            ShowAttachDorviraIdPageCommand = this.CreateCommandFromTask(ShowAttachDorviraIdPage);
        }

        public ICommand ShowAttachDorviraIdPageCommand { get; private set; }

        private async Task ShowAttachDorviraIdPage()
        {
            // Hides this overlay first, so the next page is opened only after it has closed.
            await HideAsync();
            await NavigationManager.ShowAttachDorviraIdPageAsync();
        }
    }
}
