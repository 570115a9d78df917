namespace Galralio.Core.Models.Dto.Common
{
    /// <summary>
    /// What the web view does once a target URL rule matches. Values are implicit and positional,
    /// so reordering changes their numbers.
    /// </summary>
    public enum WebViewTargetUrlActionType
    {
        //Закрыть веб-представление
        CloseWebView,
        //Показать шаблон 404-й страницы
        ShowNotFoundHtml,
        //Перейти в другое приложение
        LauncherOpen,
        //Перейти на состояние до изменения
        ResetToInitialUrl,
        //Закрыть веб-представление, отправив его содержимое назад в фильтр запроса
        FinishAndSendContent,
        //Перейти на предыдущее состояние
        ResetToPreviousUrl
    }

}
