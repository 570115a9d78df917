namespace Galralio.Core.Enums;

/// <summary>
/// Push event codes, all fixed explicitly and to be kept as they are. They fall into blocks. Zero
/// means no event. Codes 1 to 7 open an advert or an Autoteka check, and 3 is unused. The 1000
/// block holds system, tariff, reminder and local onboarding notices, and 1002 is unused. Code 2000
/// is a support chat message. The 3000 block holds follow-ups counted from registration. The 4000
/// block holds auction events, from enrollment through winning and prolongation.
/// BusinessTariffIsOver is 107, which lies outside the 1000 block, so a check for 1000 to 1999 does
/// not include it. For example, AuctionDorviraOutbid is 4006 and falls within the auction block.
/// </summary>
public enum PushEvent
{
    /// <summary>
    /// Событие отсутствует
    /// </summary>
    None = 0,

    /// <summary>
    /// Открыть объявление по идентификатору
    /// </summary>
    OpenAdvert = 1,

    /// <summary>
    /// Открыть обявление по идентификатору с событием tracking
    /// </summary>
    OpenAdvertDeeplink = 2,

    /// <summary>
    /// Открыть отложенное объявление по идентификатору
    /// </summary>
    OpenDelayAdvert = 4,

    /// <summary>
    /// Открыть Автотеку
    /// </summary>
    OpenAutoteka = 5,

    /// <summary>
    /// Объявление
    /// </summary>
    Advert = 6,

    /// <summary>
    /// Открыть Автотеку
    /// </summary>
    OpenCheckAutoteka = 7,

    /// <summary>
    /// Системное сообщение
    /// </summary>
    System = 1000,

    /// <summary>
    /// Тариф закончился
    /// </summary>
    TariffEnd = 1001,

    /// <summary>
    /// Автоматическое поднятие объявлений от младшему выключено
    /// </summary>
    DelayServiceEnd = 1003,

    /// <summary>
    /// Тариф закончился, автоматическое поднятие объявлений выключено
    /// </summary>
    DelayServiceTariffEnd = 1004,

    /// <summary>
    /// Пуш уведомления выключены
    /// </summary>
    StoppedPushNotification = 1005,

    /// <summary>
    /// Колесо фортуны
    /// </summary>
    WheelOfFortune = 1006,

    /// <summary>
    /// Уведомление о завершении действия бизнес-тарифа
    /// </summary>
    BusinessTariffIsOver = 107,

    /// <summary>
    /// Уведомление о последнем дне действия Автотеки при подключении тарифа
    /// </summary>
    LastDayTariffAutotekaFeed = 1008,

    /// <summary>
    /// Уведомление о завершении демо-периода
    /// </summary>
    DemoPeriodNotify = 1009,

    /// <summary>
    /// Уведомление о снижении цены в избранных объявлениях
    /// </summary>
    DeclinePriceFavorites = 1010,

    /// <summary>
    /// Напоминание о входе в приложение через 2 часа после закрытия приложения
    /// </summary>
    Reminder = 1011,

    /// <summary>Локальное уведомление о сниженой цене</summary>
    OnboardingDeclinePrice = 1012,

    /// <summary>Локальное уведомление о ликвидных объявлениях</summary>
    OnboardingTopLiquidity = 1013,

    /// <summary>Локальное уведомление о + топе</summary>
    OnboardingTopPublish = 1014,

    /// <summary>Локальное уведомление об автотеке</summary>
    OnboardingAutoteka = 1015,

    /// <summary>Локальное уведомление о + топе</summary>
    OnboardingTopCar = 1016,

    /// <summary>
    /// Сообщение из чата техподдержки
    /// </summary>
    ChatSupport = 2000,

    /// <summary>
    /// Уведомление о промокоде на 10 ₽ на любой тариф. Уведомление отправляется через 4 дня после установки приложения пользователем, если за это время он не подключил ни один тариф. промокод действует 2 дня после получения уведомления.
    /// </summary>
    FourDayAfterRegister = 3000,

    /// <summary>
    /// Уведомление через час после регистрации в приложении
    /// </summary>
    OneHourAfterRegister = 3001,

    /// <summary>
    /// Уведомление о завершении тарифа через 1 день после регистрации в приложении
    /// </summary>
    FirstDayAfterRegister = 3002,

    /// <summary>
    /// Уведомление о завершении тарифа через 2 день после регистрации в приложении
    /// </summary>
    SecondDayAfterRegister = 3003,

    /// <summary>
    /// Уведомление о завершении тарифа через 3 дня после регистрации в приложении
    /// </summary>
    ThirdDayAfterRegister = 3004,

    #region Аукцион авито.

    /// <summary>
    /// Заявка на участие в аукционе принята.
    /// </summary>
    AuctionDorviraAccepted = 4000,

    /// <summary>
    /// Заявка отклонена.
    /// </summary>
    AuctionDorviraDeclined = 4001,

    /// <summary>
    /// Новая заявка.
    /// </summary>
    AuctionDorviraNewEnrollment = 4002,

    /// <summary>
    /// Вы в чёрном списке.
    /// </summary>
    AuctionDorviraAddedToBlackList = 4003,

    /// <summary>
    /// Вам отказано в допуске к аукциону категории АвтоВыгода на Авито. Чтобы узнать причины отказа, обратитесь в службу поддержки.
    /// </summary>
    AuctionDorviraBlackListRefused = 4004,

    /// <summary>
    /// Начались торги по новому лоту.
    /// </summary>
    AuctionDorviraNewLot = 4005,

    /// <summary>
    /// Вашу ставку перебили.
    /// </summary>
    AuctionDorviraOutbid = 4006,

    /// <summary>
    /// Вы выиграли аукцион.
    /// </summary>
    AuctionDorviraWin = 4007,

    /// <summary>
    /// В аукционе осталось 15 минут.
    /// </summary>
    AuctionDorviraProlonged = 4008,
    #endregion
}
