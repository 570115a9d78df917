namespace Galralio.Services.Permissions
{
    #region using directives

    using Galralio.Core;
    using Galralio.Core.Common;
    using Galralio.Core.Common.Logger;
    using Galralio.Core.Enums;
    using Galralio.Core.Services;
    using Galralio.Core.Services.Dialogs;
    using Galralio.Core.Services.Permissions;
    using Galralio.Core.Services.Platform;
    using Galralio.Plugin.PlatformHelper.Permission;
    using Splat;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Xamarin.Essentials;
    using static Xamarin.Essentials.Permissions;

    #endregion

    /// <summary>
    /// Класс для работы со сервисом разрешений.
    /// </summary>
    public class PermissionsHelper : BaseService, IPermissionsHelper
    {
        /// <summary>
        /// Хранит данные для открытия настроек для определенного разрешения.
        /// </summary>
        private readonly Dictionary<Type, string> settingsRequests = new Dictionary<Type, string>
        {
            { typeof(Camera), "Приложению требуется доступ к камере, чтобы делать фотографии при осмотре. Перейдите в настройки, чтобы предоставить разрешение." },
            { typeof(StorageRead), "Приложению требуется доступ к файловому хранилищу для выбора файлов во время осмотра. Перейдите в настройки, чтобы предоставить разрешение." },
            { typeof(PushNotificationPermission), "Перейдите в настройки, чтобы разрешить пуш-уведомления" },
            { typeof(TrackingPermission), "Мы заметили, что у вас ограничен доступ:(\nРазрешите нам получать данные о вашей активности и мы сможем подбирать для вас индивидуальные скидки и предложения!" },
            { typeof(LocationWhenInUse), "Galralio использует сведения о Вашем местоположении, чтобы улучшить оценку автомобилей и фильтрацию для Ваших поисков. Перейдите в настройки, чтобы предоставить разрешение." },
        };

        /// <summary>
        /// Хранит данные для отображения popup с пояснением для почему нужно дать разрешения.
        /// </summary>
        private readonly Dictionary<Type, string> droidRequests = new Dictionary<Type, string>
        {
            { typeof(Camera), "Приложению требуется доступ к камере, чтобы делать фотографии при осмотре." },
            { typeof(StorageRead), "Приложению требуется доступ к файловому хранилищу для выбора файлов во время осмотра." },
            { typeof(PushNotificationPermission), "Перейдите в настройки, чтобы разрешить пуш-уведомления" },
            { typeof(TrackingPermission), string.Empty },
            { typeof(LocationWhenInUse), "Galralio использует сведения о Вашем местоположении, чтобы улучшить оценку автомобилей и фильтрацию для Ваших поисков." },
        };

        /// <summary>
        /// Set once in the constructor. Null is not checked here, so a null service fails only when
        /// a settings popup is about to be shown.
        /// </summary>
        private readonly IPlatformSystemNavigationService systemNavigationService;
        private readonly INotificationsHelper notificationsHelper;

        private readonly IDialogsService dialogService;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="systemNavigationService">Сервис для перехода в настройки.</param>
        /// <param name="dialogService">Сервис для диалогов.</param>
        /// <param name="notificationsHelper">Сервис для проверки пуш уведомлений.</param>
        public PermissionsHelper(IPlatformSystemNavigationService systemNavigationService, IDialogsService dialogService, INotificationsHelper notificationsHelper)
        {
            this.systemNavigationService = systemNavigationService;
            // logger comes from BaseService.
            this.dialogService = dialogService;
            this.notificationsHelper = notificationsHelper;
        }

        /// <summary>
        /// Проверяет наличие разрешения на камеру и запрашивает его при отсутствии.
        /// </summary>
        /// <param name="needOpenSettings"><c>true</c> чтобы автоматически открыть настройки при не удачном запросе разрешения.</param>
        /// <returns><see cref="Task"/> задача с результатом выполнения будет содержать информацию доступны ли разрешения.</returns>
        public Task<bool> CheckAndRequestCameraAsync(bool needOpenSettings = true)
        {
            // Permission checks, requests and dialogs must run on the UI thread, so every public
            // entry point marshals to the main thread before doing any work.
            return MainThread.InvokeOnMainThreadAsync(() => this.CheckAndRequestAsync<Camera>(needOpenSettings));
        }

        /// <summary>
        /// Проверяет наличие разрешения на чтение файлового хранилища и запрашивает его при отсутствии.
        /// </summary>
        /// <param name="needOpenSettings"><c>true</c> чтобы автоматически открыть настройки при не удачном запросе разрешения.</param>
        /// <returns><see cref="Task"/> задача с результатом выполнения будет содержать информацию доступны ли разрешения.</returns>
        public Task<bool> CheckAndRequestStorageReadAsync(bool needOpenSettings = true)
        {
            return MainThread.InvokeOnMainThreadAsync(() => this.CheckAndRequestAsync<StorageRead>(needOpenSettings));
        }

        /// <summary>
        /// Проверяет наличие разрешения на местоположение.
        /// </summary>
        /// <returns><see cref="Task"/> задача с результатом выполнения будет содержать информацию наличия разрешения на местоположение.</returns>
        public Task<bool> CheckLocationAsync() => MainThread.InvokeOnMainThreadAsync<bool>(this.CheckAsync<LocationWhenInUse>);

        /// <summary>
        /// Проверяет наличие разрешения на местоположение и запрашивает его при отсутствии.
        /// </summary>
        /// <param name="needOpenSettings"><c>true</c> чтобы автоматически открыть настройки при не удачном запросе разрешения.</param>
        /// <returns><see cref="Task"/> задача с результатом выполнения будет содержать информацию доступно ли разрешение на местоположение.</returns>
        public Task<bool> CheckAndRequestLocationAsync(bool needOpenSettings = true)
        {
            return MainThread.InvokeOnMainThreadAsync(() => this.CheckAndRequestAsync<LocationWhenInUse>(needOpenSettings));
        }

        /// <summary>
        /// Проверяет наличие разрешения на сбор информации о действиях и запрашивает его при отсутствии.
        /// </summary>
        /// <param name="needOpenSettings"><c>true</c> чтобы автоматически открыть настройки при не удачном запросе разрешения.</param>
        /// <returns><see cref="Task"/> задача с результатом выполнения будет содержать информацию доступен ли запрос разрешений.</returns>
        public Task<bool> CheckAndRequestTrackingAsync(bool needOpenSettings = true)
        {
            // The type is fully qualified to keep the plugin's TrackingPermission distinct from
            // any same-named type brought in by the static Xamarin.Essentials.Permissions import.
            return MainThread.InvokeOnMainThreadAsync(() => this.CheckAndRequestAsync<Galralio.Plugin.PlatformHelper.Permission.TrackingPermission>(needOpenSettings));
        }

        /// <summary>
        /// Проверяет разрешение на пуш-уведомления.
        /// </summary>
        /// <returns><see cref="Task"/> задача с результатом выполнения будет содержать информацию доступны ли пуш-уведомления.</returns>
        public Task<bool> CheckPushNotificationsAsync()
        {
            return MainThread.InvokeOnMainThreadAsync(async () =>
            {
                // On iOS the push status comes from the permission itself. On other platforms it
                // depends on push services being available and on notificationsHelper.Enabled, and
                // the permission status is never consulted.
                if (DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    return await this.CheckAsync<PushNotificationPermission>();
                }

                try
                {
                    // Any exception from the provider or the helper is logged and treated as "not
                    // available" rather than passed to the caller.
                    return HProvider.Shared.IsPushServicesAvailable && this.notificationsHelper.Enabled;
                }
                catch (Exception ex)
                {
                    this.logger.Error(ex);

                    return false;
                }
            });
        }

        /// <summary>
        /// Проверяет разрешение на пуш-уведомления и запрашивает его при отсутствии.
        /// </summary>
        /// <param name="needOpenSettings"><c>true</c> чтобы автоматически открыть настройки при не удачном запросе разрешения.</param>
        /// <returns><see cref="Task"/> задача с результатом выполнения будет содержать информацию доступны ли пуш-уведомления.</returns>
        public Task<bool> CheckAndRequestPushNotificationsAsync(bool needOpenSettings = true)
        {
            return MainThread.InvokeOnMainThreadAsync(async () =>
            {
                // When push services are unavailable this returns false before any prompt, so the
                // user never sees the permission dialog or the settings popup on such devices.
                if (!HProvider.Shared.IsPushServicesAvailable)
                {
                    return false;
                }

                var isAvailable = await this.CheckAndRequestAsync<PushNotificationPermission>(needOpenSettings);
                // The channel check applies only on Android and only once the permission is
                // granted. If the permission is not granted, or the platform is not Android, or at
                // least one channel is enabled, the permission result is returned unchanged.
                if (!isAvailable || DeviceInfo.Platform != DevicePlatform.Android || this.notificationsHelper.HasAvailableChannels)
                {
                    return isAvailable;
                }

                if (await this.dialogService.ConfirmAsync("Перейдите в настройки, чтобы включить каналы пуш-уведомлений.", "Настройки", "Да", "Отмена"))
                {
                    this.systemNavigationService.NavigateToAppSettings(AppSettingsPageType.NotificationChannels);
                }

                // Returns false even when the user chooses to open settings, because the channels
                // are still disabled at this point. The caller has to check again after returning
                // from settings.
                return false;
            });
        }

        /// <summary>
        /// Check permission status.
        /// </summary>
        /// <typeparam name="T"><see cref="BasePermission"/>.</typeparam>
        /// <returns><see cref="Task"/> задача с результатом выполнения будет содержать информацию доступно ли разрешение.</returns>
        private async Task<bool> CheckAsync<T>()
            where T : BasePermission, new()
        {
            try
            {
                // Only Granted counts as available. Denied, Unknown, Disabled and Restricted all
                // yield false, and so does any exception.
                return await new T().CheckStatusAsync() == PermissionStatus.Granted;
            }
            catch (Exception ex)
            {
                this.logger.Error(ex);

                return false;
            }
        }

        /// <summary>
        /// Асинхронная проверка наличия разрешения и запрос доступа при его отсутствии.
        /// </summary>
        /// <param name="needOpenSettings"><c>true</c> чтобы автоматически открыть настройки при не удачном запросе разрешения.</param>
        /// <typeparam name="T">Необходимое разрешение.</typeparam>
        /// <returns><see cref="Task"/> задача с результатом выполнения будет содержать информацию доступно ли разрешение.</returns>
        private async Task<bool> CheckAndRequestAsync<T>(bool needOpenSettings)
            where T : BasePermission, new()
        {
            try
            {
                var tPermission = new T();

                // Первоначально надо сделать запрос на проверку разрешений, т.к. сообщение для запроса может появится только один раз.
                var status = await tPermission.CheckStatusAsync();

                // Если нам удалось сделать проверку доступа, то время вернуть полученный результат.
                if (status == PermissionStatus.Granted)
                {
                    return true;
                }

                // Push notifications are opened on the notification settings page and every other
                // permission on the general application settings page. A new permission type that
                // needs a different page has to be added here.
                var requestType = typeof(T) == typeof(PushNotificationPermission) ? AppSettingsPageType.Notification : AppSettingsPageType.Default;

                // На iOS в случае если разрешения запрещены запросы нет смысла делать только если
                // needOpenSettings == true показать popup с предложением открыть настройки.
                if (status == PermissionStatus.Denied && DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    if (needOpenSettings)
                    {
                        // On iOS a Denied status is final for in-app requests, so RequestAsync is
                        // skipped entirely. The user can only be offered the settings page, and
                        // only when needOpenSettings is true.
                        await this.OpenNavigateSettingsPopup<T>(requestType);
                    }

                    return false;
                }

                // Иначе делать запрос доступа к отсутствующему разрешения.

                // В случае, если нам необходимо показать дополнительное разрешение для необходимости выдачи разрешения.
                // Например, у Android требуется показать дополнительное разрешений, что бы предоставить возможность запросить повторно разрешения.
                // Если такой переход не сделать, то при первой попытке получить разрешения ничего не произойдет.
                if (tPermission.ShouldShowRationale())
                {
                    // Throws KeyNotFoundException if T has no entry in droidRequests; the catch
                    // below then logs it and the method returns false without ever requesting. For
                    // TrackingPermission the entry is an empty string, so the alert shows no
                    // explanatory text.
                    await this.dialogService.AlertAsync(this.droidRequests[typeof(T)], null, "Ок");
                }

                // Делать запрос разрешения.
                var state = await tPermission.RequestAsync();

                // На Android в случае если разрешения запрещены запросы нет смысла делать только если
                // needOpenSettings == true и разрешение не требуется показывать дополнительное разрешение.
                // После того, как сделать дополнительный запрос разрешения и не удачно предоставить разрешение, необходимо открыть настройки.
                if (needOpenSettings && state == PermissionStatus.Denied && DeviceInfo.Platform == DevicePlatform.Android && !tPermission.ShouldShowRationale())
                {
                    await this.OpenNavigateSettingsPopup<T>(requestType);
                }

                return state == PermissionStatus.Granted;
            }
            catch (Exception ex)
            {
                this.logger.Error(ex);

                return false;
            }
        }

        /// <summary>
        /// Открыть popup с настройками для определенного разрешения.
        /// </summary>
        /// <param name="page">Страница настроек.</param>
        /// <typeparam name="T">Разрешение.</typeparam>
        /// <returns><see cref="Task"/>.</returns>
        private async Task OpenNavigateSettingsPopup<T>(AppSettingsPageType page)
        {
            // Throws KeyNotFoundException for a T missing from settingsRequests. Because this is
            // called inside the try in CheckAndRequestAsync, it ends up logged and the result is
            // false. The dialog has no title.
            if (await this.dialogService.ConfirmAsync(this.settingsRequests[typeof(T)], null, "Настройки", "Отмена"))
            {
                this.systemNavigationService.NavigateToAppSettings(page);
            }
        }
    }
}
