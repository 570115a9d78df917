using System;
using System.Collections.Generic;
using System.Linq;
using Galralio.Core.Extensions;

namespace Galralio.Core.Models.Dto.Common
{
    /// <summary>
    /// Класс-описание действия при навигации по Url.
    /// </summary>
    public class WebViewTargetUrlAction
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        public WebViewTargetUrlAction(WebViewTargetUrlCondition condition, WebViewTargetUrlActionType actionType,
            params WebViewNavigationType[] navigationTypes) : this(string.Empty, condition, actionType, navigationTypes)
        {
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        public WebViewTargetUrlAction(string url, WebViewTargetUrlCondition condition,
            WebViewTargetUrlActionType actionType, params WebViewNavigationType[] navigationTypes) :
            this(new[] {url}, condition, actionType, navigationTypes)
        {
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        public WebViewTargetUrlAction(IEnumerable<string> urls, WebViewTargetUrlCondition condition,
            WebViewTargetUrlActionType actionType, params WebViewNavigationType[] navigationTypes)
        {
            // URLs are lower-cased once here so that CheckCondition can compare against
            // lower-cased input without case mismatches. A null entry or a null sequence throws.
            Urls = urls.Select(a => a.ToLowerInvariant()).ToArray();
            Condition = condition;
            ActionType = actionType;
            // An empty or null list means the rule applies to both OnNavigating and OnNavigated,
            // so the empty-list branch in NeedCheckNavigationType is never reached through these
            // constructors.
            NavigationTypes = navigationTypes.IsNullOrEmpty()
                ? new[] {WebViewNavigationType.OnNavigated, WebViewNavigationType.OnNavigating}
                : navigationTypes;
        }

        /// <summary>
        /// Ссылки для сравнения.
        /// </summary>
        public string[] Urls { get; }

        /// <summary>
        /// Условие.
        /// </summary>
        public WebViewTargetUrlCondition Condition { get; }

        /// <summary>
        /// Действие, что сделать в случае удовлетворения условий.
        /// </summary>
        public WebViewTargetUrlActionType ActionType { get; }
        
        /// <summary>
        /// Навигации, для которых действует правило.
        /// </summary>
        public WebViewNavigationType[] NavigationTypes { get; }

        /// <summary>
        /// Строковое представление типов.
        /// </summary>
        private string NavigationTypesStr => NavigationTypes != null ? string.Join(';', NavigationTypes) : string.Empty;

        /// <summary>
        /// Проверяет необходимость обработки правила для передаваемого типа.
        /// </summary>
        /// <param name="type">Текущий тип.</param>
        public bool NeedCheckNavigationType(WebViewNavigationType type)
            => NavigationTypes == null
               || NavigationTypes.Length < 1
               || NavigationTypes.Contains(type);

        /// <summary>
        /// Строковое представление.
        /// </summary>
        public override string ToString()
        {
            // Urls are joined with ';', for example "a;b Contains Close OnNavigated;OnNavigating".
            return $"{string.Join(';', Urls)} {Condition} {ActionType} {NavigationTypesStr}";
        }

        /// <summary>
        /// Проверяет условие действия относительно текущего Url.
        /// </summary>
        /// <param name="url">Проверяемый Url.</param>
        /// <param name="isRelative">Стартовая ссылка относительная?</param>
        /// <param name="baseHost">Хост для развертывания стартового Url.</param>
        /// <param name="initialUrl">Url, с которого начинали навигацию.</param>
        /// <param name="type">Тип навигации.</param>
        /// <returns>Действие, которое нужно сделать.</returns>
        public WebViewTargetUrlActionType? CheckCondition(string url, bool isRelative, string baseHost,
            string initialUrl, WebViewNavigationType type)
            => CheckConditionInternal(url.ToLowerInvariant(), isRelative, baseHost.ToLowerInvariant(),
                initialUrl.ToLowerInvariant(), type);

        /// <summary>
        /// Проверяет условие действия относительно текущего Url.
        /// </summary>
        /// <param name="url">Проверяемый Url.</param>
        /// <param name="isRelative">Стартовая ссылка относительная?</param>
        /// <param name="baseHost">Хост для развертывания стартового Url.</param>
        /// <param name="initialUrl">Url, с которого начинали навигацию.</param>
        /// <param name="type">Тип навигации.</param>
        /// <returns>Действие, которое нужно сделать.</returns>
        public WebViewTargetUrlActionType? CheckConditionInternal(string url, bool isRelative, string baseHost,
            string initialUrl, WebViewNavigationType type)
        {
            // Rules not registered for this navigation type return null rather than a negative
            // action, so the caller can fall through to the next rule.
            if (!NeedCheckNavigationType(type))
                return null;

            // A rule matches when any one of its URLs satisfies the condition; with an empty Urls
            // array nothing matches and null is returned, whatever the condition. NotUrl and
            // NotEqualInitialLink ignore the action URL, so for them the loop only needs one
            // entry.
            if (!Urls.Any(actionUrl => Condition switch
            {
                WebViewTargetUrlCondition.NotUrl => !url.IsUrl(),
                WebViewTargetUrlCondition.NotContains => !url.Contains(actionUrl),
                WebViewTargetUrlCondition.Contains => url.Contains(actionUrl),
                WebViewTargetUrlCondition.NotEqual => url != (isRelative ? baseHost + actionUrl : actionUrl),
                WebViewTargetUrlCondition.NotEqualInitialLink => initialUrl != url,
                _ => false
            }))
            {
                return null;
            }

            return ActionType;
        }
    }
}
