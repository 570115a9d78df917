using System.Text.Json.Serialization;

using Galralio.Core.Enums;

namespace Galralio.Core.Models.RestResponses.InAppCommunication
{
    /// <summary>
    /// Картинка из истории.
    /// </summary>
    public class StoryImageModel
    {
        /// <summary>
        /// The JSON keys DesignPattern and ButtonType below map onto properties with different
        /// names.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Ссылка на картинку.
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// Ссылка на картинку для темной темы
        /// </summary>
        public string UrlDark { get; set; }
        /// <summary>
        /// Both sizes are nullable; null means the size was not supplied.
        /// </summary>
        public int? ImageHeight { get; set; }
        public int? ImageWidth { get; set; }
        public string Title { get; set; }
        public string Lotty { get; set; }
        /// <summary>
        /// Тип дизайна сторис
        /// </summary>
        [JsonPropertyName("DesignPattern")]
        public StoryDesignPattern StoryDesignPattern { get; set; }
        /// <summary>
        /// Тексты на странице сторис
        /// </summary>
        public string[] Description { get; set; }
        /// <summary>
        /// Ссылка для кнопки
        /// </summary>
        public string ButtonLink { get; set; }
        /// <summary>
        /// Тип кнопки
        /// </summary>
        [JsonPropertyName("ButtonType")]
        public StoryButtonType StoryButtonType { get; set; }
        /// <summary>
        /// Текст для кнопки
        /// </summary>
        public string ButtonText { get; set; }
        /// <summary> 
        /// Цвет кнопки
        /// </summary>
        public string ButtonColor { get; set; }
        /// <summary>
        /// цвет текста в кнопке
        /// </summary>
        public string ButtonColorText { get; set; }
        /// <summary>
        /// Цвет фона страницы
        /// </summary>
        public string BackgroundColor { get; set; }
        /// <summary>
        /// Цвет заголовка
        /// </summary>
        public string TitleColor { get; set; }
        /// <summary>
        /// Цвет описания
        /// </summary>
        public string DescriptionColor { get; set; }
        /// <summary>
        /// Цвет текста в строке времени и на кнопке закрыть
        /// </summary>
        public StatusBarStyle StatusBarStyle { get; set; }
        /// <summary>
        /// Цвет линии прогресса просмотренности
        /// </summary>
        public string ProgressColor { get; set; } = "#000000";
        /// <summary>
        /// Unlike ProgressColor, which starts as "#000000" when the JSON omits it, this stays null.
        /// </summary>
        public string ProgressViewedColor { get; set; }
        /// <summary>
        /// закрывать страницу после нажатия на основную кнопку
        /// </summary>
        public bool? CloseAfterExecuteButtonAction { get; set; }

        /// <summary>
        /// May be null when the story page has no popup items.
        /// </summary>
        public PopupContentDto[] ContentItems { get; set; }

        /// <summary>
        /// Description and ContentItems are arrays, so they print as their type name rather than
        /// their items. The ContentItems and CloseAfterExecuteButtonAction parts run together with
        /// no separator.
        /// </summary>
        public override string ToString() =>
            $"{nameof(Id)}: {Id}; {nameof(Url)}: {Url}; {nameof(UrlDark)}: {UrlDark};"
            + $"{nameof(Title)}: {Title}; {nameof(StoryDesignPattern)}: {StoryDesignPattern};"
            + $"{nameof(Description)}: {Description}; {nameof(ButtonLink)}: {ButtonLink}; "
            + $"{nameof(StoryButtonType)}: {StoryButtonType}; {nameof(ButtonText)}: {ButtonText}; "
            + $"{nameof(ButtonColor)}: {ButtonColor}; {nameof(ButtonColorText)}: {ButtonColorText}; "
            + $"{nameof(BackgroundColor)}: {BackgroundColor}; {nameof(StatusBarStyle)}: {StatusBarStyle}; "
            + $"{nameof(ProgressColor)}: {ProgressColor}; {nameof(ProgressViewedColor)}: {ProgressViewedColor}; "
            + $"{nameof(ContentItems)}: {ContentItems}"
            + $"{nameof(CloseAfterExecuteButtonAction)}: {CloseAfterExecuteButtonAction}";
    }
}
