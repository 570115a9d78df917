/*
 * Edits the user profile received through navigation. Prepare copies the profile fields into
 * bindable properties and builds the time zone list. City and time zone selection update the
 * displayed City and CityGMT and the pending offset in _timeZoneToMoscowDiff. SaveCommand is
 * enabled only while username, email, city or GMT text differ from the loaded values. SaveAsync
 * writes the edits back into the same DTO instance, sends it through the settings manager and
 * reports the outcome. Account deletion is offered only when the user info check allows it.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Analytics;
using Galralio.Core.Common.Logger;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Account;
using Galralio.Core.Managers.Settings;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.RestResponses.Common;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Microsoft.Extensions.Logging;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Unit = System.Reactive.Unit;

namespace Galralio.Core.ViewModels.Settings
{
    public class PersonalInfoPageViewModel : BasePageViewModel<NavigationParameter<MyProfileDto>>
    {
        /// <summary>
        /// MinMskDeviation and MaxMskDeviation bound the offsets relative to Moscow offered by
        /// InitTimeZones (-1 to 9 inclusive), and IndexDeviation shifts them so item Ids start at
        /// 0.
        /// </summary>
        private const int MinMskDeviation = -1;
        private const int MaxMskDeviation = 9;
        private const int IndexDeviation = 1;

        private readonly IAccountManager _accountManager;
        private readonly IAuthorizationService _authorizationService;
        private readonly IDialogsService _dialogsService;
        private readonly ISettingsManager _settingsManager;

        /// <summary>
        /// Holds the name exactly as displayed, possibly truncated, and is the baseline both for
        /// change detection and for deciding whether SaveAsync overwrites the profile name.
        /// </summary>
        private string _userName;
        private int _timeZoneToMoscowDiff;
        /// <summary>
        /// This is the navigation DTO itself, and SaveAsync mutates it in place before sending it.
        /// </summary>
        private MyProfileDto? _userProfile;

        [Reactive]
        public string Username { get; set; }

        [Reactive]
        public string Phone { get; set; }

        [Reactive]
        public string Email { get; set; }

        [Reactive]
        public string City { get; set; }

        [Reactive]
        public string CityGMT { get; set; }

        /// <summary>
        /// Set only by SelectCityAsync; while it is null, saving leaves the profile's Settlement
        /// unchanged.
        /// </summary>
        private CityItem? CityDto { get; set; }

        [Reactive]
        public TimeZoneDto CurrentTimeZone { get; private set; }

        public TimeZoneDto[] TimeZones { get; private set; }


        public bool IsDeleteAccountAvailable { get; }

        public ICommand SaveCommand { get; }

        public ICommand SelectCityCommand { get; }

        public ICommand SelectTimeZoneCommand { get; }

        public ICommand DeleteAccountCommand { get; }

        public PersonalInfoPageViewModel(
            ISettingsManager settingsManager,
            IDialogsService dialogsService,
            ISettingsService settingsService,
            IAccountManager accountManager,
            IAuthorizationService authorizationService)
        {
            _settingsManager = settingsManager;
            _dialogsService = dialogsService;
            _accountManager = accountManager;
            _authorizationService = authorizationService;

            // When this is false, DeleteAccountCommand is never created and stays null.
            IsDeleteAccountAvailable = settingsService.UserInfo.IsAppStoreChecking();

            if (IsDeleteAccountAvailable)
            {
                DeleteAccountCommand = this.CreateCommandFromTask(DeleteAccountAsync);
            }

            // Each property is compared with the loaded values, and the username is compared with
            // _userName rather than the raw profile name, so a name truncated in Prepare does not
            // count as an edit.
            var canSave = this.WhenAnyValue(
                    o => o.Username,
                    o2 => o2.Email,
                    o3 => o3.City,
                    o4 => o4.CityGMT)
                .Select(a =>
                {
                    var (username, userEmail, userCity, userCityGmt) = a;

                    if (username != _userName ||
                        userEmail != _userProfile?.Email ||
                        userCity != _userProfile?.Settlement?.Name ||
                        userCityGmt != _userProfile?.TimeZoneDiff.ToGMT())
                    {
                        return true;
                    }

                    return false;
                });

            SaveCommand = this.CreateCommandFromTask(SaveAsync, canSave);
            SelectCityCommand = this.CreateCommandFromTask(SelectCityAsync);
            SelectTimeZoneCommand = this.CreateCommandFromTask(SelectTimeZoneAsync);
        }

        public override void Prepare(NavigationParameter<MyProfileDto> parameter)
        {
            // If the parameter carries no profile, every field stays unset, and SaveAsync later
            // returns without doing anything.
            _userProfile = parameter.Data;

            if (_userProfile == null)
            {
                return;
            }

            var username = _userProfile.Name ?? string.Empty;

            // Names longer than 50 characters are cut and marked with "...", e.g. 60 characters
            // become 53; saving keeps the full name unless the user edited it.
            if (username.Length > 50)
            {
                username = username[..50];
                username += "...";
            }

            Username = _userName = username;
            Phone = _userProfile.Phone?.ToPhoneMask() ?? string.Empty;
            Email = _userProfile.Email ?? string.Empty;
            City = _userProfile.Settlement?.Name ?? string.Empty;

            // This pending offset is changed by both city and time zone selection and is written
            // to the profile on save.
            _timeZoneToMoscowDiff = _userProfile.TimeZoneDiff;
            CityGMT = _timeZoneToMoscowDiff.ToGMT();

            InitTimeZones();
        }

        private async Task SaveAsync()
        {
            if (_userProfile == null)
            {
                return;
            }

            // Обновить данные ДТО
            var username = Username;
            var email = Email;
            var cityDto = CityDto;

            // Because _userName is the possibly truncated display text, an unedited long name is
            // not replaced by its shortened form.
            if (username != _userName)
            {
                _userProfile.Name = username;
            }
            // Email and the pending offset are always written, even when unchanged.
            _userProfile.Email = email;
            _userProfile.TimeZoneDiff = _timeZoneToMoscowDiff;

            if (cityDto != null)
            {
                _userProfile.Settlement = new DictionaryItemModelDto2
                {
                    Name = cityDto.Name,
                    Value = cityDto.Name,
                    Id = cityDto.Id
                };
                _userProfile.TimeZoneDiff = _timeZoneToMoscowDiff;
            }

            // The error callback sets this flag after starting its own alert without awaiting it.
            // When the flag is set, the generic message is skipped and the page stays open.
            var userNotified = false;

            // Сохранить изменения
            var isProfileSaved = await _settingsManager.SaveMyProfileAsync(_userProfile,
                (code, error) =>
                {
                    _dialogsService.AlertAsync(error, "Внимание", "Ок")
                        .FireAndForget();

                    userNotified = true;
                });

            if (userNotified)
            {
                return;
            }

            var messageText = "Профиль сохранен";

            // A false result with no callback invocation shows the retry message and leaves the
            // page open.
            if (!isProfileSaved)
            {
                messageText = "Не удалось сохранить изменения.\r\nПопробуйте позже";
            }

            await _dialogsService.AlertAsync(messageText, null, "Ок");

            // The success alert is awaited first, so the page closes only after the user dismisses
            // it.
            if (isProfileSaved)
            {
                await CloseAsync();
            }
        }

        private async Task SelectCityAsync()
        {
            var res = await NavigationManager.ShowSelectCityPageAsync();

            // A null result (no city chosen) keeps the previous city and offset.
            if (res == null)
            {
                return;
            }

            CityDto = res;
            City = res.Name;

            // Choosing a city also replaces any time zone chosen earlier with the city's own
            // offset.
            CityGMT = res.MskTimeZoneOffset.ToGMT();
            _timeZoneToMoscowDiff = res.MskTimeZoneOffset;
        }

        private void InitTimeZones()
        {
            // Without a base time zone, TimeZones stays null and SelectTimeZoneAsync does nothing.
            if (_userProfile?.BaseTimeZone == null)
            {
                return;
            }

            // The loop produces 11 items. For example, with BaseTimeZone 3, i = -1 gives Id 0,
            // Name "GMT+2" and Value -1, and i = 9 gives Id 10, Name "GMT+12" and Value 9.
            for (var i = MinMskDeviation; i <= MaxMskDeviation; i++)
            {
                var item = new TimeZoneDto
                {
                    Id = i + IndexDeviation,
                    Name = $"GMT+{i + _userProfile?.BaseTimeZone}",
                    Value = i
                };

                TimeZones = EnumerableExtensions.Append(TimeZones, item);
            }
        }

        private async Task SelectTimeZoneAsync()
        {
            if (TimeZones == null)
            {
                return;
            }

            // The preselected item is the one whose Value equals the pending offset; if none
            // matches, the picker opens with nothing selected.
            CurrentTimeZone = TimeZones.FirstOrDefault(a => a.Value == _timeZoneToMoscowDiff);

            var res = await SelectItemAsync("Часовой пояс", TimeZones, CurrentTimeZone);

            if (res == null)
            {
                return;
            }

            // The display takes the item's name, while the saved offset takes its Value.
            CityGMT = res.Name;
            _timeZoneToMoscowDiff = res.Value;
        }

        private async Task<TimeZoneDto?> SelectItemAsync(string title, TimeZoneDto[] items, TimeZoneDto? selectedItem)
        {
            // A null current item becomes an empty selection instead of a one-element array
            // holding null.
            var selectedItems = selectedItem == null ? Array.Empty<TimeZoneDto>() : new[] { selectedItem };

            var nav = new ItemsPageViewModelNavigationParameter
            {
                Title = title,
                Items = items,
                SelectedItems = selectedItems,
                IsOnlyOneCanBeSelected = true,
                UseRadioButton = true
            };

            var res = await NavigationManager
                .ShowItemsPageAsync(nav);

            // This returns null when the page returns null or nothing was selected, and the first
            // selected item otherwise.
            return (TimeZoneDto?)res?.SelectedItems.FirstOrDefault();
        }

        private async Task DeleteAccountAsync()
        {
            // Declining the confirmation returns without any server call.
            var result = await _dialogsService.ConfirmAsync("Вы уверены, что хотите удалить акаунт?", null, "Да", "Отмена");

            if (!result)
            {
                return;
            }

            // The user is logged out only once the delete call succeeds; a failed call throws.
            await _accountManager.DeleteUserAsync();

            logger.InformationEx("LogoutAsync - DeleteAccountAsync");
            await _authorizationService.LogoutAsync(false);
        }
    }
}
