/*
 * Collects a new password and its confirmation, commits them with the verified code and then logs
 * in. Both inputs validate manually. Throttled reactive pipelines compute missing length,
 * disallowed symbols and a server popularity check into private flags. They turn these into one
 * message for the password and a match message for the confirmation, and push both through
 * SetValidation. SaveCommand is enabled only when both values match, are non-blank and both
 * validations pass. Prepare must supply the navigation parameter first, since SaveAsync reads the
 * phone number and code from it.
 */
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Inputs;
using Galralio.Core.Common.Inputs.Validators.Base;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Account;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;

namespace Galralio.Core.ViewModels.Authorization
{
    public class CreatePasswordPageViewModel : BasePageViewModel<CreatePasswordPageViewModelNavigationParameter>
    {
        private const int MinPasswordLenght = 6;

        private readonly IAccountManager _accountManager;
        private readonly IAuthorizationService _authorizationService;
        private readonly IDialogsService _dialogsService;
        private readonly ISettingsService _settingsService;

        private CreatePasswordPageViewModelNavigationParameter _parameter;

        public CreatePasswordPageViewModel(IAccountManager accountManager, ISettingsService settingsService,
            IAuthorizationService authorizationService, IDialogsService dialogsService)
        {
            _accountManager = accountManager;
            _settingsService = settingsService;
            _authorizationService = authorizationService;
            _dialogsService = dialogsService;

            Password = new TextInputEntity {ValidationTrigger = ValidationTrigger.Manually};
            PasswordConfirm = new TextInputEntity {ValidationTrigger = ValidationTrigger.Manually};

            // Item1 to Item4 are the password, the confirmation and their validity flags. For
            // example, "abc123" in both fields with no validation errors enables saving.
            var canExecuteSave = this.WhenAnyValue(
                    a => a.Password.Value,
                    a => a.PasswordConfirm.Value,
                    a => a.Password.IsValidationValid,
                    a => a.PasswordConfirm.IsValidationValid)
                .Select(a => a.Item1 == a.Item2 && !string.IsNullOrWhiteSpace(a.Item2) && a.Item3 && a.Item4);

            SaveCommand = this.CreateCommandFromTask(
                SaveAsync,
                canExecuteSave
            );

            // Its results set PasswordIsPopular. Below, it is fed only values of at least six
            // allowed symbols, after a 300 ms pause in typing.
            var checkPopularPasswordCommand = this
                .CreateCommandFromTask<string, bool>(a => accountManager.CheckPopularPasswordAsync(a), null, false);
            checkPopularPasswordCommand.Subscribe(a =>
                {
                    PasswordIsPopular = a;
                })
                .DisposeWith(SubscriptionDisposables);

            // тротлинг, чтоб проверка на популярные пароли не срабатывала каждый раз при вводе символов
            this
                .WhenAnyValue(a => a.Password.Value, a => a.PasswordSymbolIsUnavailable)
                .Throttle(TimeSpan.FromMilliseconds(300))
                .SubscribeOn(RxApp.TaskpoolScheduler)
                .ObserveOn(RxApp.MainThreadScheduler)
                .Where(a => !a.Item2 && a.Item1.Length >= MinPasswordLenght)
                .Select(a => a.Item1)
                .InvokeCommand(checkPopularPasswordCommand)
                .DisposeWith(SubscriptionDisposables);

            this
                .WhenAnyValue(a => a.Password.Value)
                .Throttle(TimeSpan.FromMilliseconds(150))
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(a =>
                {
                    // "abc" gives 3 missing symbols. Six or more characters give zero or a
                    // negative count, which the message pipeline treats as long enough. A blank
                    // value gives 0.
                    PasswordMissingSymbolsCount = string.IsNullOrWhiteSpace(a) ? 0 : MinPasswordLenght - a.Length;
                    // The regex matches the empty string, so an empty password is not flagged.
                    PasswordSymbolIsUnavailable = !AllowedPasswordSymbolsRegex.IsMatch(a);
                    // The popularity check never runs for short values, so its last result is
                    // dropped here when the field is emptied.
                    if (a.Length == 0)
                        PasswordIsPopular = false;
                })
                .DisposeWith(SubscriptionDisposables);

            // A blank confirmation counts as valid, so the mismatch message appears only once the
            // user types in it.
            this
                .WhenAnyValue(a => a.PasswordConfirm.Value, a => a.Password.Value)
                .Throttle(TimeSpan.FromMilliseconds(150))
                .ObserveOn(RxApp.MainThreadScheduler)
                .Select(a => string.IsNullOrWhiteSpace(a.Item1) || a.Item1 == a.Item2
                    ? string.Empty
                    : "Пароли не совпадают")
                .Subscribe(o =>
                {
                    var result = string.IsNullOrEmpty(o)
                        ? ValidationResult.Valid()
                        : ValidationResult.Invalid(o);
                    PasswordConfirm.SetValidation(result);
                })
                .DisposeWith(SubscriptionDisposables);

            // Only one message is shown, in priority order: disallowed symbols, then shortness,
            // then popularity. For example, "ab" yields the too-short message with 4 and its
            // declined word.
            this
                .WhenAnyValue(a => a.PasswordSymbolIsUnavailable, a => a.PasswordMissingSymbolsCount,
                    a => a.PasswordIsPopular)
                .Throttle(TimeSpan.FromMilliseconds(30))
                .ObserveOn(RxApp.MainThreadScheduler)
                .Select(a => a.Item1
                    ? "Пароль содержит запрещенные символы"
                    : a.Item2 > 0
                        ? $"Слишком короткий пароль, добавьте ещё {a.Item2} {a.Item2.ToDeclension(DeclensionsEnum.Symbols)}"
                        : a.Item3
                            ? "Пароль является популярным, добавьте eще символ"
                            : string.Empty
                )
                .Subscribe(o =>
                {
                    var result = string.IsNullOrEmpty(o)
                        ? ValidationResult.Valid()
                        : ValidationResult.Invalid(o);
                    Password.SetValidation(result);
                    var show = !string.IsNullOrEmpty(Password.Value) && result.IsValid;
                    // The or-assignment means that once a valid non-empty password has revealed
                    // the confirmation field, later errors do not hide it.
                    ShowPasswordConfirm |= show;
                })
                .DisposeWith(SubscriptionDisposables);
        }

        public TextInputEntity Password { get; }
        public TextInputEntity PasswordConfirm { get; }

        [Reactive] public bool ShowPasswordConfirm { get; set; }

        public ICommand SaveCommand { get; }

        /// <summary>
        /// Private flags fed only by the pipelines above and combined into the password's
        /// validation message.
        /// </summary>
        [Reactive] private int PasswordMissingSymbolsCount { get; set; }
        [Reactive] private bool PasswordSymbolIsUnavailable { get; set; }
        [Reactive] private bool PasswordIsPopular { get; set; }

        /// <summary>
        /// Stored as given; SaveAsync later reads Code and PhoneNumber from it.
        /// </summary>
        public override void Prepare(CreatePasswordPageViewModelNavigationParameter parameter)
        {
            _parameter = parameter;
        }

        private async Task SaveAsync()
        {
            var code = _parameter.Code;
            ClickstreamProvider.Instance.Send(new LorvitraAuthorizationCreatePasswordContinueV0());
            var phoneNumber = PhoneUtils.GetClearNumberWithoutCountryCode(_parameter.PhoneNumber);
            var password = Password.Value;
            var passwordConfirm = PasswordConfirm.Value;

            // Both entries are passed as typed. A false result stops here without saving the login
            // or logging in.
            var commited = await _accountManager.CommitPasswordAsync(phoneNumber, code, password, passwordConfirm);
            if (!commited)
                return;

            // The login is saved as Individual before logging in, and login errors are shown in an
            // alert.
            _settingsService.SaveLogin(UserTypeEnum.Individual, phoneNumber);
            await _authorizationService.LoginAsync(phoneNumber, password,
                (code, message) => _dialogsService.AlertAsync(message, null, "Ок").FireAndForget());
        }

        /// <summary>
        /// Allows only ASCII letters and digits. The "*" quantifier also lets an empty value match.
        /// </summary>
        private static readonly Regex AllowedPasswordSymbolsRegex =
            new Regex("^[a-zA-Z0-9]*$", RegexOptions.Compiled);
    }
}
