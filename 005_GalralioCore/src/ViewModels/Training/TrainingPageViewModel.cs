/*
 * Lets the user type a comment and send it through the settings manager, hiding the keyboard first
 * and showing a toast only when the manager returns true. The send command is disabled while
 * Comment is null, empty or whitespace, because its can-execute stream is derived from every
 * change to Comment.
 */
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Settings;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Platform;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Galralio.Core.ViewModels.Training
{
    public class TrainingPageViewModel : BasePageViewModel
    {
        #region -- Public properties --

        /// <summary>
        /// The Reactive attribute raises change notifications, which is what lets the can-send
        /// stream re-evaluate on each edit.
        /// </summary>
        [Reactive] public string Comment { get; set; }

        public ICommand SendCommand { get; }

        #endregion

        #region -- Private helpers --

        private readonly IDialogsService _dialogsService;
        private readonly IKeyboardHelper _keyboardHelper;
        private readonly ISettingsManager _settingsManager;

        #endregion

        public TrainingPageViewModel(ISettingsManager settingsManager, IKeyboardHelper keyboardHelper)
        {
            _settingsManager = settingsManager;
            _keyboardHelper = keyboardHelper;
            // The dialogs service is resolved from the shared container rather than injected, so
            // the container must be able to supply it when this view model is built.
            _dialogsService = BaseCompositionRoot.Container.Resolve<IDialogsService>();

            // For example, "  " maps to false and "ok" maps to true.
            var canSendCommand =
                this.WhenAnyValue(a => a.Comment)
                    .Select(a => !string.IsNullOrWhiteSpace(a));

            SendCommand = this.CreateCommandFromTask(SendAsync, canSendCommand);
        }

        #region -- Private helpers --

        private async Task SendAsync()
        {
            _keyboardHelper.HideKeyboard();

            var result = await _settingsManager.AddLearningCommentAsync(Comment);

            // Comment is not cleared on either outcome, and a false result shows nothing.
            if (result)
            {
                _dialogsService.Toast("Спасибо!");
            }
        }

        #endregion
    }
}
