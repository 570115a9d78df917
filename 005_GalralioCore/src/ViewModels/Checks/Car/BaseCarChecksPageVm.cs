/*
 * Base view model for a car check page where the user enters a VIN or plate number, which is
 * validated twice: live for an inline message and again before a check runs. The constructor sets
 * up a throttled subscription on Number that writes IncorrectNumberMessage, a sample command, and
 * a check command that goes through CheckWithValidateAsync. Subclasses supply ShowSampleAsync and
 * CheckAsync, and CheckAsync is reached only after IsCorrectNumber passes.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Galralio.Core.Common.Utils;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Dialogs;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Checks.Car
{
    public abstract class BaseCarChecksPageVm : BaseChecksPageVm
    {
        protected BaseCarChecksPageVm(IDialogsService dialogsService, string title, string info)
            : base(dialogsService, title, info)
        {
            // The sample command can run only while HasSample is true, and subclasses set that
            // flag.
            ShowSampleCommand = this.CreateCommandFromTask(
                ShowSampleAsync,
                this.WhenAnyValue(a => a.HasSample));

            // Blank input gives no inline error, because ValidateNumber passes emptyValue true.
            // The message appears only for non-blank text that fails the check.
            this.WhenAnyValue(p => p.Number)
                .ThrottleMs()
                .Select(ValidateNumber)
                .Subscribe(o => IncorrectNumberMessage = o)
                .DisposeWith(SubscriptionDisposables);

            CheckCommand = this.CreateCommandFromTask(CheckWithValidateAsync, debounceMs: 500);
        }

        [Reactive]
        public string Number { get; set; }

        [Reactive]
        public string IncorrectNumberMessage { get; set; }

        [Reactive]
        public bool HasSample { get; protected set; }

        protected bool ShowAlert { get; set; } = true;

        public ReactiveUI.ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit> ShowSampleCommand { get; }

        protected override async Task<bool> CheckWithValidateAsync()
        {
            // Here emptyValue keeps its default of false, so a blank number fails and leads to the
            // alert instead of a check.
            if (IsCorrectNumber(Number))
            {
                return await CheckAsync();
            }

            // Subclasses can clear ShowAlert so that an invalid number just returns false without
            // a dialog.
            if (ShowAlert)
            {
                await dialogsService.AlertAsync("Неверный формат VIN или гос. номера", null, "Ок");
            }

            return false;
        }

        protected virtual string ValidateNumber(string number)
        {
            if (!IsCorrectNumber(number, true))
            {
                return "Неверный формат";
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns emptyValue for null or whitespace input, and otherwise whatever
        /// ConstUtils.IsCorrectVinNumber says. Subclasses may override this to change both the
        /// inline message and the pre-check gate.
        /// </summary>
        protected virtual bool IsCorrectNumber(string number, bool emptyValue = false)
        {
            if (string.IsNullOrWhiteSpace(number))
            {
                return emptyValue;
            }

            return ConstUtils.IsCorrectVinNumber(number);
        }

        protected abstract Task ShowSampleAsync();

        protected abstract Task<bool> CheckAsync();
    }
}
