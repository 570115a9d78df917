/*
 * Declares the app's dialog operations: confirmations, alerts, toasts, action sheets, a date
 * picker, text and number prompts, and two configurable popups. Most are asynchronous and return a
 * task, typed with the answer where one exists. Button captions default to Russian words, so
 * callers that omit them get those captions.
 */
using System.Collections.Generic;
using System;
using System.Threading.Tasks;
using System.Drawing;
using Galralio.Core.Enums;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Models.RestResponses.InAppCommunication;
using HTextAlignment = Galralio.Core.Enums.HTextAlignment;

namespace Galralio.Core.Services.Dialogs
{
    public interface IDialogsService
    {
        /// <summary>
        /// Default parameter values are copied into callers at compile time, so changing the Да or
        /// Отмена default only takes effect in rebuilt callers.
        /// </summary>
        Task<bool> ConfirmAsync(string message, string title = null, string okText = "Да", string cancelText = "Отмена");

        Task AlertAsync(string message, string title = null, string okText = "Ок");

        /// <summary>
        /// Toast returns nothing to await, while ToastAsync returns a task and also takes
        /// showInstantly.
        /// </summary>
        void Toast(
            string message,
            TimeSpan? dismissTimer = null,
            ToastContainerType containerType = ToastContainerType.Default,
            bool isVibration = false,
            bool withoutClose = false,
            Color? backgroundColor = null);

        Task ToastAsync(string message,
            TimeSpan? dismissTimer = null,
            ToastContainerType containerType = ToastContainerType.Default,
            bool isVibration = false,
            bool showInstantly = false,
            bool withoutClose = false,
            Color? backgroundColor = null);
        
        Task<string> ActionSheetAsync(string title, string cancel = "Отмена", string destructive = null,
            params string[] items);

        /// <summary>
        /// Each pair joins a shown caption with a Func&lt;T&gt; of the task's result type.
        /// </summary>
        Task<T> ActionSheetAsync<T>(string title, string cancel = "Отмена",
            params KeyValuePair<string, Func<T>>[] actions);

        /// <summary>
        /// This overload takes no title or cancel text, only the caption and function pairs.
        /// </summary>
        Task<T> ActionSheetAsync<T>(params KeyValuePair<string, Func<T>>[] actions);

        /// <summary>
        /// Here each function returns Task&lt;T&gt; instead of T.
        /// </summary>
        Task<T> ActionSheetAsync<T>(params KeyValuePair<string, Func<Task<T>>>[] actions);

        /// <summary>
        /// Выбор даты
        /// </summary>
        Task<DateTime?> SelectDateAsync(
            string title = null,
            DateTime? selectedDate = null,
            DateTime minimumDate = default,
            DateTime maximumDate = default);

        /// <summary>
        /// int.MaxValue as the default leaves the input length practically unbounded.
        /// </summary>
        Task<string> PromptAsync(string message, string defaultValue = null, int maxInputLength = int.MaxValue);
        
        /// <summary>
        /// Попап с вводом числа
        /// </summary>
        /// <param name="message"> Текст </param>
        /// <param name="maxLenght"> МАКСимальная длинна числа </param>
        /// <param name="title"> Заголовок </param>
        /// <param name="defaultValue"> Пополняемое значение из инпута </param>
        Task<int?> PromptNumberAsync(string message, int maxLenght, string title = null, int? defaultValue = null);
        /// <summary>
        /// Only analyticKey and title are required; the Color parameters are nullable with a null
        /// default because a default value must be a compile-time constant, which a Color is not.
        /// </summary>
        Task<bool> NewConfirmAsync(
            string analyticKey,
            string title,
            string message = null,
            string primaryText = null,
            Func<Task> primaryAction = null,
            string secondaryText = null,
            Func<Task> secondaryAction = null,
            string image = null,
            int imageHeight = -1,
            Func<Task> cancelAction = null,
            HTextAlignment textAlignment = HTextAlignment.Center,
            HTextAlignment titleAlignment = HTextAlignment.Center,
            string titleColor = null,
            string messageColor = null,
            OverlayLayer layer = OverlayLayer.Page,
            Color? primaryButtonColor = null,
            Color? primaryTextButtonColor = null,
            PopupContentDto[] popupContents = null,
            bool isVertical = false,
            double titleSize = 20,
            double textSize = 18,
            Color? secondaryButtonColor = null,
            Color? secondaryTextButtonColor = null,
            int imageWidth = -1,
            Color? overlayBackgroundColor = null);

        /// <summary>
        /// Its size defaults differ from NewConfirmAsync: title 24 and text 14 instead of 20 and
        /// 18.
        /// </summary>
        Task OpenDarkPopup(string title, 
            string message = null, 
            string textButton = null, 
            Func<Task> primaryAction = null,
            string analyticKey = null,
            double titleSize = 24,
            double textSize = 14,
            OverlayLayer layer = OverlayLayer.Page);
        
        /// <summary>
        /// Закрыть крайний Toast на экране
        /// </summary>
        Task CloseCurrentToastAsync();
    }
}
