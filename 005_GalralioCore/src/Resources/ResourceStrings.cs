/*
 * Holds the app's user-facing Russian texts as compile-time constants, a few static readonly
 * strings, and nested static classes that group the texts for one feature. The only behavior is
 * the six PriceDiff methods, each of which picks one of two literals by a bool. Many values are
 * composite format strings whose numbered placeholders a caller fills through string.Format.
 * Others are fragments meant to be joined in a fixed order, lists meant to be split on ';', or
 * sets of singular, paucal and plural word forms chosen by a count. Const values are copied into
 * each compiled caller, so changing one means rebuilding those callers; the static readonly fields
 * are computed once, when the class is first used.
 */
namespace Galralio.Core.Resources
{
    public static class ResourceStrings
    {
        #region Constants
        /// <summary>
        /// Body text for the same notice as PushNotificationIsNotAvailableTitle on the next line.
        /// Neither value holds a placeholder, so both are shown as stored. Since they describe the
        /// same state, a wording change to one should be checked against the other.
        /// </summary>
        public const string UseTelegram = "Пуш-уведомления на вашем устройстве пока не поддерживаются, используйте телеграм-бот";
        public const string PushNotificationIsNotAvailableTitle = "Пуш-уведомления недоступны";

        /// <summary>
        /// All lowercase. An ordinal comparison, which is the default for == and string.Equals,
        /// matches only this exact spelling. A value such as "Huawei" compares unequal unless the
        /// caller lowercases it first or uses StringComparison.OrdinalIgnoreCase.
        /// </summary>
        public const string Huawei = "huawei";
        /// <summary>
        /// Ordinary U+0020 space, which lets a renderer wrap the line at that point.
        /// SpaceUnbreakable, declared much lower, is U+00A0 instead. Swapping one for the other
        /// changes where a label may break, but not how it looks on a single line.
        /// </summary>
        public const string Space = " ";
        public const string CurrencyFormat = "{0} ₽";
        public const string RubleSymbol = "₽";
        public const string Infinity = "∞";
        /// <summary>
        /// U+00B7 middle dot. The same character is typed inline in
        /// PhotosInspectionEvaluatePageTitleFormat, DocumentsAndFilesFormat, MyCarsOnSell and
        /// MyCarsSold, so changing Bullet does not change those texts. SmallCircle further down is
        /// the larger U+2022 bullet, a different character.
        /// </summary>
        public const string Bullet = "·";
        public const string Comma = ",";
        /// <summary>
        /// Arrow glyphs U+2193 and U+2191. AddMyCarsToTrackExpensesDescription ends with the same
        /// down arrow typed inline, so changing ArrowDown leaves that text as it is.
        /// </summary>
        public const string ArrowDown = "↓";
        public const string ArrowUp = "↑";
        /// <summary>
        /// Em dash U+2014. Minus near the end of the constants is the ASCII hyphen-minus, a
        /// different character, so text built with one never compares equal to the same text built
        /// with the other.
        /// </summary>
        public const string Dash = "—";
        public const string Dot = ".";

        /// <summary>
        /// Success and failure messages for saving a search. Neither has a placeholder, so neither
        /// can carry the search name or a failure reason.
        /// </summary>
        public const string SearchSaved = "Поиск сохранен";
        public const string CantSaveSearch = "Не удалось сохранить поиск";

        public const string Cancel = "Отмена";
        public const string Close = "Закрыть";
        public const string Ok = "Ок";
        /// <summary>
        /// ChooseBrand and Mark hold the same text. They are separate constants, so rewording one
        /// leaves every place that reads the other unchanged.
        /// </summary>
        public const string ChooseBrand = "Марка";
        /// <summary>
        /// Exit holds the noun and CommonExit the infinitive verb. They are distinct values, not
        /// two spellings of one text.
        /// </summary>
        public const string Exit = "Выход";
        public const string CommonExit = "Выйти";

        public const string SearchPageTitle = "Поиск";

        /// <summary>
        /// Names four listing sources inline, in a fixed order. The same names also exist as the
        /// separate constants Dorvira, Autoru, Drom and Youla, and are spelled again inside
        /// FeaturesDescription and NotFeature3Title, so renaming a source means editing each of
        /// these texts by hand.
        /// </summary>
        public const string SearchDescription = "В этом разделе отображаются объявления со всех популярных автомобильных сайтов: Авито, Авто.ру, Дром, Юла";
        public const string SearchDescriptionSymbols = "Условные обозначения";
        public const string SearchDescriptionDuplicates = "Авто размещено на нескольких сайтах объявлений сразу";
        public const string SearchDescriptionOwnersByTechPassportCount = "Количество владельцев в объявлении";
        public const string SearchDescriptionDealer = "Объявление от автодилера";
        public const string SearchDescriptionProfSeller = "Объявление от профессионального продавца";
        public const string SearchDescriptionSeller = "Объявление от частного продавца";
        public const string SearchDescriptionCardColor = "Цвет карточки объявления";
        public const string SearchDescriptionCardGreen = "Новое объявление или объявление со\u00A0сниженной ценой";
        public const string SearchDescriptionCardRed = "Объявление снято с\u00A0публикации";
        public const string SearchDescriptionCardGray = "Вы переходили на сайт объявления";
        /// <summary>
        /// Variant of SearchDescriptionCardGray with a color prefix and different wording. Names
        /// ending in Imv mark a second wording set alongside plain twins, as with the sort labels
        /// and PriceDeviationImv. Code that chooses between the two sets has to choose consistently
        /// across all pairs.
        /// </summary>
        public const string SearchDescriptionCardGrayImv = "Серый цвет: вы просматривали объявление на сайте источника";
        public const string SearchDescriptionGeneralInformation = "Общая информация";
        /// <summary>
        /// SearchResultEmptyStateMessage and SearchResultEmptyOfflineMessage below hold identical
        /// text, while SearchResultEmptyOnlineMessage differs. The titles are separate constants
        /// too, so each empty state can be reworded on its own.
        /// </summary>
        public const string SearchResultEmptyStateTitle = "Что-то пошло не так...";
        public const string SearchResultEmptyStateMessage = "Попробуйте изменить период сортировки или параметры поиска";
        public const string SearchResultEmptyCarsNotFoundTitle = "Таких объявлений нет";
        public const string SearchResultEmptyOnlineMessage = "Попробуйте изменить фильтры, например цену, регион или другие параметры";
        public const string SearchResultEmptyOfflineMessage = "Попробуйте изменить период сортировки или параметры поиска";

        public const string SelectAll = "Выбрать все";
        public const string AddAll = "Добавить все";
        public const string Select = "Выбрать";
        public const string AllBrands = "Все марки";
        public const string AllModels = "Все модели";
        /// <summary>
        /// A full label and its abbreviation for the same setting. Neither has a placeholder.
        /// </summary>
        public const string TypeTransmission = "Тип коробки передач";
        public const string TypeTransmissionShort = "КПП";
        public const string TypeEngine = "Тип двигателя";
        /// <summary>
        /// Three grammatical genders of "any", and each must agree with the noun it stands for.
        /// "Любой" fits a masculine noun such as Цвет or the Тип in TypeEngine, "Любая" fits the
        /// feminine Марка, and AnyCondition ("Любое") fits the neuter Состояние. Picking the wrong
        /// one gives visibly ungrammatical text.
        /// </summary>
        public const string Anyone = "Любой";
        public const string Any = "Любая";
        public const string EnginePower = "Мощность двигателя";
        /// <summary>
        /// Equals EnginePower, a comma and a space, then HorsePower. It is stored as its own
        /// literal, so changing HorsePower does not update this label.
        /// </summary>
        public const string EngineHorsePower = "Мощность двигателя, л.с";
        public const string HorsePower = "л.с";
        public const string EngineVolume = "Объём двигателя";
        public const string Condition = "Состояние";
        public const string AnyCondition = "Любое";
        public const string CarWheel = "Руль";
        public const string Color = "Цвет";
        public const string TypeOfSeller = "Тип продавца";
        public const string TypeOfSeller2 = "Тип\u00A0продавца";
        public const string Tags = "Теги";
        public const string Regions = "Регионы";

        public const string Phone = "Телефон";
        public const string CantLoadPhotos = "Не удалось загрузить фото. Попробуйте ещё раз.";
        public const string PhotoListIsEmpty = "Список фото пуст";
        public const string Send = "Отправить";
        public const string PhoneNumber = "Номер телефона";

        public const string Filters = "Фильтры";
        public const string Apply = "Применить";
        public const string Mark = "Марка";
        public const string MarkModelYear = "Марка, модель и год выпуска";
        /// <summary>
        /// Lowercase accusative form of Mark, meant to follow a verb. Filled into SelectionFormat
        /// ("Выберите {0}") it gives "Выберите марку", whereas Mark would put the nominative there
        /// and read incorrectly.
        /// </summary>
        public const string MarkAccusativeCase = "марку";
        public const string MarkPlural = "Марки";
        public const string Model = "Модель";
        public const string Generation = "Поколение";
        public const string Generations = "Поколения";
        public const string Mileage = "Пробег";
        /// <summary>
        /// Equals Mileage, a comma and a space, then MileageUnit. The unit is typed inline, so the
        /// two texts are not linked.
        /// </summary>
        public const string MileageInKilometers = "Пробег, км";
        public const string Region = "Регион";
        public const string ChooseRegionTitle = "Выбор региона";
        public const string City = "Город";
        public const string TimeZone = "Часовой пояс";
        public const string Owners = "Владельцы";
        /// <summary>
        /// Three forms of "owner" for agreement with a number. Counts like 1, 21 or 101 take
        /// OwnerSingular ("1 владелец"). Counts like 2 to 4 or 22 to 24 take OwnerPaucal ("3
        /// владельца"). Zero and 5 to 20, which includes 11 to 14, take OwnerPlural ("12
        /// владельцев").
        /// </summary>
        public const string OwnerSingular = "владелец";
        public const string OwnerPaucal = "владельца";
        public const string OwnerPlural = "владельцев";
        public const string Ready = "Готово";
        /// <summary>
        /// Range bounds with one placeholder each: string.Format(FromFormat, 100) gives "от 100"
        /// and ToFormat gives "до 100". From and To hold the bare words, and To2 is the capitalised
        /// form of To.
        /// </summary>
        public const string FromFormat = "от {0}";
        public const string ToFormat = "до {0}";
        /// <summary>
        /// Equals EngineVolume, a comma and a space, then VolumeUnit, written as one literal.
        /// </summary>
        public const string EngineVolumeRangeTitle = "Объём двигателя, л";
        public const string From = "от";
        public const string To = "до";
        public const string To2 = "До";
        public const string Vin = "VIN";
        public const string TypeBody = "Тип кузова";
        public const string Name = "Имя";
        public const string AdditionalInfo = "Дополнительно";
        public const string OffersType = "Тип объявлений";

        public const string NewAds = "Новые объявления";
        public const string PriceDeclined = "Объявления, где снизилась цена";
        public const string RestoredPriceNotChanged = "Повторно опубликованные объявления без изменения цены";

        /// <summary>
        /// Title case, with "Рынка" capitalised. BelowMarket2 holds the same words in sentence case
        /// and BelowMarket in lowercase, so each capitalisation is a separate constant.
        /// </summary>
        public const string BelowMarketPageTitle = "Ниже Рынка";

        public const string ClearCache = "Очистить кэш";
        public const string ShareLogs = "Поделиться лог файлами";

        public const string Modifications = "Модификации";
        public const string ErrorMessage = "Произошла ошибка";

        public const string HideAdvert = "Скрыть объявление";
        /// <summary>
        /// Confirmation question that goes with HideAdvert. ReestablishAdvertFromHidden and
        /// SearchHiddenPageDescription describe the reverse step, restoring a hidden listing.
        /// </summary>
        public const string SureHideAlert = "Вы действительно хотите скрыть данное объявление?";

        public const string SearchHiddenPageTitle = "Скрытые объявления";
        public const string SearchHiddenPageDescription = "В этом разделе отображаются все объявления, которые были скрыты вами из\u00A0ленты поиска. Вы можете восстановить объявление, и оно снова отобразится в\u00A0ленте поиска";

        public const string FavoritePageTitle = "Избранное";
        public const string FavoriteStatusNoStatus = "Без статуса";
        public const string StatusFilter = "Фильтр по статусу";
        public const string All = "Все";
        public const string OpenAdvert = "Открыть объявление";
        public const string SetReminder = "Установить напоминание";
        public const string AdvertStatus = "Статус объявления";

        /// <summary>
        /// A question about leaving an edit without saving. The possible answers (Cancel, Exit,
        /// CommonExit) are separate constants and are not built from this text.
        /// </summary>
        public const string CancelEditSelectionRequestConfirmationTitle = "Вы уверены, что хотите выйти без сохранения?";
        public const string AddCommentTitle = "Добавьте комментарий";

        public const string Settings = "Настройки";
        public const string ChangeFileNameRequest = "Вы можете изменить название документа";
        private const string PermissionSettingsRequest = "Перейдите в настройки, чтобы предоставить разрешение.";
        public const string CameraPermissionDroidRequest = "Приложению требуется доступ к камере, чтобы делать фотографии при осмотре.";
        /// <summary>
        /// Equals CameraPermissionDroidRequest, a space, and the sentence in
        /// PermissionSettingsRequest, written out as one literal. The storage and location pairs
        /// below follow the same rule, so editing either half of a pair means editing the combined
        /// text as well.
        /// </summary>
        public const string CameraPermissionSettingsRequest = "Приложению требуется доступ к камере, чтобы делать фотографии при осмотре. Перейдите в настройки, чтобы предоставить разрешение.";
        /// <summary>
        /// Contains one \n, which splits the text after the emoticon into two paragraphs. It has no
        /// placeholder, so it is shown as stored.
        /// </summary>
        public const string TrackingSettingsRequest = "Мы заметили, что у вас ограничен доступ:(\nРазрешите нам получать данные о вашей активности и мы сможем подбирать для вас индивидуальные скидки и предложения!";
        public const string StorageReadPermissionDroidRequest = "Приложению требуется доступ к файловому хранилищу для выбора файлов во время осмотра.";
        /// <summary>
        /// Same text as PushPermissionSettingsRequest below. Unlike the camera, storage and
        /// location pairs, the Droid and Settings variants for push do not differ.
        /// </summary>
        public const string PushPermissionDroidRequest = "Перейдите в настройки, чтобы разрешить пуш-уведомления";
        public const string LocationPermissionDroidRequest = "Galralio использует сведения о Вашем местоположении, чтобы улучшить оценку автомобилей и фильтрацию для Ваших поисков.";

        public const string PushPermissionSettingsRequest = "Перейдите в настройки, чтобы разрешить пуш-уведомления";
        public const string PushNotificationChannelsRequest = "Перейдите в настройки, чтобы включить каналы пуш-уведомлений.";
        public const string StorageReadPermissionSettingsRequest = "Приложению требуется доступ к файловому хранилищу для выбора файлов во время осмотра. Перейдите в настройки, чтобы предоставить разрешение.";
        /// <summary>
        /// Equals LocationPermissionDroidRequest, a space, and the PermissionSettingsRequest
        /// sentence. StorageReadPermissionSettingsRequest above follows the same rule with
        /// StorageReadPermissionDroidRequest.
        /// </summary>
        public const string LocationPermissionSettingsRequest = "Galralio использует сведения о Вашем местоположении, чтобы улучшить оценку автомобилей и фильтрацию для Ваших поисков. Перейдите в настройки, чтобы предоставить разрешение.";

        public const string PhotosInspectionEvaluatePageTitle = "Фотографии";
        /// <summary>
        /// One placeholder after a middle dot, so 3 gives "Фотографии · 3".
        /// PhotosInspectionEvaluatePageTitle is the same text without the counter, and
        /// DocumentsAndFilesFormat follows the same pattern for documents.
        /// </summary>
        public const string PhotosInspectionEvaluatePageTitleFormat = "Фотографии · {0}";
        public const string AddPhotos = "Добавить фотографии";
        public const string EvaluateProcessButton = "Оценить";

        public const string Email = "Почта";
        public const string ApplyPromocode = "Применить промокод";
        public const string EmailForReceipt = "Почта для отправки чека";
        public const string Password = "Пароль";
        public const string PasswordConfirm = "Подтвердите пароль";
        public const string ComeIn = "Войти";
        /// <summary>
        /// ComeInOrRegister and EnterOrRegister hold identical text.
        /// LoginAndRegisterAcceptIfContinue quotes the same phrase in guillemets, and
        /// LoginAcceptIfContinue quotes ComeIn, so renaming a button also means editing the
        /// matching consent sentence.
        /// </summary>
        public const string ComeInOrRegister = "Войти или зарегистрироваться";
        public const string EnterOrRegister = "Войти или зарегистрироваться";
        public const string Continue = "Продолжить";
        /// <summary>
        /// BuyingPeriod is only the preposition "На", with the period to follow it.
        /// FirstBuyingPeriod has its seven days written into the text rather than a placeholder, so
        /// a different first period needs a new string.
        /// </summary>
        public const string BuyingPeriod = "На";
        public const string FirstBuyingPeriod = "На 7 дней";
        public const string ProlongTariff = "Продлить тариф";
        public const string ProlongService = "Продлить услугу";
        public const string Prolong = "Продлить";
        public const string RegionOfService = "Регион действия услуги";

        public const string MySearches = "Мои поиски";
        /// <summary>
        /// Count placeholder for large totals, where the caller passes the already scaled number:
        /// 12 gives "Больше 12 тыс. объявлений". The millions variant has no dot after its
        /// abbreviation. The New… and Search… formats below are identical to each other and lack
        /// the leading "Больше".
        /// </summary>
        public const string MySearchesCountOfCarAdvertsThousands = "Больше {0} тыс. объявлений";
        public const string MySearchesCountOfCarAdvertsMillions = "Больше {0} млн объявлений";
        public const string SearchResultChangeFilters = "Изменить фильтры";
        public const string SearchCarAdsDefault = "Показать объявления";
        public const string SearchCarAdsEmpty = "Ничего не нашлось";
        public const string SearchCarAdsShow = "Показать";
        public const string NewSearchSubscribeNotification = "Подписаться на поиск";
        public const string NewSearchNewChanelNotification = "Пришлем уведомление, если появятся объявления";
        public const string NewSearchCountOfCarAdvertsThousands = "{0} тыс. объявлений";
        public const string NewSearchCountOfCarAdvertsMillions = "{0} млн объявлений";
        public const string SearchCountOfCarAdvertsThousands = "{0} тыс. объявлений";
        public const string SearchCountOfCarAdvertsMillions = "{0} млн объявлений";
        /// <summary>
        /// Ends with a colon. The action labels that follow (set up notifications, change region,
        /// remove selected) are separate constants and are not appended to it here.
        /// </summary>
        public const string ActionsWithSelectedMySearches = "Действия с выбранными поисками:";
        public const string ActionsSetUpNotificationsMySearches = "Настроить уведомления";
        public const string ActionsChangeRegionMySearches = "Изменить регион";
        public const string ActionsRemoveSelectedMySearches = "Удалить выбранные";

        public const string PersonalSellerDescription = "Скорее всего, продаёт своё авто и\u00A0не\u00A0занимается перепродажей";
        public const string ProfSellerDescription = "Вероятно, перепродаёт авто — определяем по\u00A0активности на\u00A0сервисах объявлений";
        public const string DealerDescription = "Дилерские центры и автосалоны";
        /// <summary>
        /// Asks the user to wait two seconds and restart. The two-second figure exists only in this
        /// text, not in a constant that code could share.
        /// </summary>
        public const string UseDevHostQuestion = "После смены контура подождите минимум 2 секунды и перезапустите приложение";

        public const string VolumeUnit = "л";
        /// <summary>
        /// A count followed by the abbreviation for pieces: string.Format(Count, 4) gives "4 шт.".
        /// CountType holds the same abbreviation without the dot or a number.
        /// </summary>
        public const string Count = "{0} шт.";
        public const string Expenses = "Траты:";
        public const string PasswordCannotBeEmpty = "Пароль не может быть пустым";

        public const string SupportChatPageTitle = "Чат поддержки";
        public const string SupportSendFile = "Отправите файл в техподдержку Galralio";

        public const string CreditPageTitle = "Кредиты";

        public const string Car = "Автомобиль";
        public const string Modification = "Модификация";
        public const string WheelDrive = "Привод";

        /// <summary>
        /// Region-scope texts. AllAvailableRegionsOfRussia is the long form, while AllRussia and
        /// AllRegions lower down hold identical shorter text.
        /// </summary>
        public const string AllAvailableRegionsOfRussia = "Все доступные регионы России";
        public const string ChangeRegionInNames = "Поменять регион в названиях выбранных поисков?";
        public const string RegionChanged = "Регион для «Авито до\u00A0публикации» изменился";
        /// <summary>
        /// Quotes an option by its name «Возможность менять регион», which is the text of
        /// ChangeRegionTitle, so renaming that option means changing this sentence too.
        /// </summary>
        public const string WantToChangeRegion = "Если хотите изменять регион действия услуги, при\u00A0следующей покупке включите опцию «Возможность менять регион»";
        public const string ChangeServiceRegion = "Изменить регион действия услуги на";
        public const string ChangeServiceRegionDescription = "Сразу покажем объявления из нового региона. Если что, сможете поменять.";

        public const string OriginalPts = "Оригинал ПТС";
        public const string Tariffs = "Тарифы";
        public const string Tariff = "Тариф";
        public const string Buy = "Купить";
        public const string ToPay = "Оплатить";
        /// <summary>
        /// ToPayFormat takes an amount that is already formatted, for example the result of
        /// CurrencyFormat: "1500 ₽" gives "Оплатить 1500 ₽". VersionFormat works the same way with
        /// a version string.
        /// </summary>
        public const string ToPayFormat = "Оплатить {0}";
        public const string VersionFormat = "Версия {0}";
        /// <summary>
        /// Lists three notification channels on one line. NotificationsTypePush,
        /// NotificationsTypeEmail and NotificationsTypeTelegram hold the same words separately, but
        /// this text is a plain literal and is not built from them.
        /// </summary>
        public const string TariffNotifications2 = "Уведомления: почта, пуши, телеграм-бот";
        public const string TariffNotificationsDesc = "Возможность получать уведомления по\u00A0объявлениям и использовать телеграм-бот";

        public const string CarChecksPageTitle = "Проверка авто";
        public const string CarCheck = "Проверка автомобиля";
        /// <summary>
        /// Two sentences. The second quotes the section title «Мои отчёты», which is the text of
        /// ChecksHistoryReports, so the two must change together.
        /// </summary>
        public const string CarChecksPageDescription = "В этом разделе можно получить полный отчёт об\u00A0истории автомобиля, зная VIN или Госномер. Вся история ваших проверок будет храниться в\u00A0блоке «Мои отчёты»";
        public const string CarChecksFaq = "Частые вопросы о проверках";
        public const string ChecksReportTitle = "Отчет";
        /// <summary>
        /// Six items separated by ';', with no trailing separator, so a split on ';' yields exactly
        /// six strings. Some items contain commas and slashes, so ';' is the only safe separator.
        /// AutotekaLiteChecksInfo2 below holds the same six items with one extra item placed first,
        /// seven in all.
        /// </summary>
        public const string AutotekaLiteChecksInfo = "История владения;Участие в ДТП;О розыске, залогах и ограничениях;Данные тех.осмотра и ОСАГО;Использование в такси/каршеринге;История пробега по данным ТО";
        public const string AutotekaLiteChecksInfo2 = "Технические характеристики;История владения;Участие в ДТП;О розыске, залогах и ограничениях;Данные тех.осмотра и ОСАГО;Использование в такси/каршеринге;История пробега по данным ТО";
        /// <summary>
        /// Has a price and a report kind written into the text with no placeholder, so a price
        /// change means editing the literal. AutotekaCarChecksPriceInfo and CarChecksPriceInfo also
        /// state prices as fixed text.
        /// </summary>
        public const string AutotekaLiteCheckInfo = "Это краткий отчет Автотеки Lite, полный отчет вы можете приобрести отдельно от 70 ₽ через Galralio";
        /// <summary>
        /// Eight items separated by ';'. Two of the separators are followed by a space, so an
        /// untrimmed split gives those two items a leading space; Trim or
        /// StringSplitOptions.TrimEntries removes it. AutotekaFullChecksInfo2 is the seven items of
        /// AutotekaLiteChecksInfo2 followed by these eight, fifteen in all, with the same two
        /// spaces.
        /// </summary>
        public const string AutotekaFullChecksInfo = "Полная история пробега;История размещения на Авито;Данные отзыв. компаний, таможни;Данные об участии в аукционах;Данные диагностики; Инф. о страховых выплатах; Электронный ПТС;Стоимость ремонта";
        public const string AutotekaFullChecksInfo2 = "Технические характеристики;История владения;Участие в ДТП;О розыске, залогах и ограничениях;Данные тех.осмотра и ОСАГО;Использование в такси/каршеринге;История пробега по данным ТО;Полная история пробега;История размещения на Авито;Данные отзыв. компаний, таможни;Данные об участии в аукционах;Данные диагностики; Инф. о страховых выплатах; Электронный ПТС;Стоимость ремонта";
        /// <summary>
        /// Eleven items separated by ';', with no trailing separator and no spaces after
        /// separators, so a plain split gives eleven clean strings.
        /// </summary>
        public const string AutotekaPrecheckIncludes = "Оригинал ПТС;Скрученный пробег;Наличие залога;Количество владельцев по ПТС;Участие в ДТП;Работу в такси;Работу в каршеринге;Последнее показание пробега;Сведения о розыске;Ограничение на регистрацию;Количество размещений на Авито";
        public const string AllInformationFromAutotekaLite = "Вся информация из Автотеки Lite";

        public const string AllRussia = "Все регионы";

        /// <summary>
        /// Autoteka and AutotekaFull hold identical text, and AutotekaFull2 below is its genitive
        /// form. AutotekaLite and AutotekaLite2 form the same pair for the short report.
        /// </summary>
        public const string Autoteka = "Автотека";
        /// <summary>
        /// Single-line text. Services.School holds the same name broken over three lines with \n.
        /// </summary>
        public const string School = "Школа Честных перекупов";
        public const string AutotekaLite = "Автотека Lite";
        public const string AutotekaFull = "Автотека";
        public const string AutotekaLiteReport = "Краткий отчет от Автотеки";
        public const string AutotekaFullReport = "Полный отчет от Автотеки";
        public const string AutotekaFullReport2 = "Отчет Автотеки";
        public const string ByCheckPhone = "По номеру телефона";
        public const string ByCheckLink = "По ссылке";
        public const string AboutChecks = "О проверках";
        /// <summary>
        /// Free is the adverb form that stands on its own. Free2 is the masculine adjective, so it
        /// agrees only with a masculine noun, for example "Бесплатный тариф". CallIsFree holds the
        /// same text as Free.
        /// </summary>
        public const string Free = "Бесплатно";
        public const string Free2 = "Бесплатный";
        public const string AutotekaCarChecksPriceInfo = "от 79 ₽/отчет";
        /// <summary>
        /// Prompt that names three kinds of identifier. The length and character rules for them are
        /// given in NumberAndVinLimits and in the VIN, registration-number and body-number error
        /// texts further down.
        /// </summary>
        public const string InputVinOrCarNumber = "Введите VIN, госномер, номер кузова";
        public const string TitleAboutLinkCheck = "Мы найдём объявление по ссылке, если оно есть в базе Galralio. Вы сможете узнать:";
        public const string SelectTariff = "Выбрать тариф";
        public const string GetBusinessTariff = "Получить бесплатно";
        public const string WatchPromocode = "Забрать скидку";
        public const string WinButton = "Крутить барабан";
        public const string GoActivate = "Успейте активировать\nскидку\u00A0сегодня!";
        public const string LoadingData = "Подгружаем данные...";
        public const string TopUpBalance = "Пополнить Баланс";
        public const string IncorrectFormat = "Неверный формат";
        public const string IncorrectVinOrNumberFormat = "Неверный формат VIN или гос. номера";
        public const string ConnectingTelegram = "Подключение телеграм-бота";
        public const string FindAdverts = "Найти объявления в Galralio";
        public const string FindAdvert = "Найти объявление в Galralio";
        /// <summary>
        /// Shows the expected layout of a number with the +7 prefix that
        /// PhoneNumberPrefixValidationError requires. The nines are ordinary characters in this
        /// text.
        /// </summary>
        public const string PhonePlaceholder = "+7 (999) 999-99-99";
        public const string FakePhoneNumber = "Подменный номер";
        public const string InputPhoneNumber = "Введите номер телефона";
        /// <summary>
        /// InputRealPhoneNumber and InputRealPhoneNumberTail form one sentence. The tail starts in
        /// lowercase, so joining the two with a space gives a single sentence about entering the
        /// seller's real number.
        /// </summary>
        public const string InputRealPhoneNumber = "Введите реальный номер";
        public const string InputRealPhoneNumberTail = "продавца, чтобы найти его историю публикаций объявлений о продаже авто";
        /// <summary>
        /// One placeholder and no noun of its own. To read naturally the argument should carry its
        /// word, for example "3 объявления" built from a count and AdvertsPaucal.
        /// </summary>
        public const string FoundAdvertsCountFormat = "Найдено {0}";
        public const string PhoneCheckInfoTitle = "Поиск идёт по базе Galralio";
        public const string PhoneCheckInfo = "В связи с политикой сайтов объявлений информация может быть неполной";
        public const string InputLinkToAdvert = "Ссылка на объявление";
        /// <summary>
        /// Three items separated by ';', with no trailing separator, so a split yields three
        /// strings.
        /// </summary>
        public const string LinkAdvertChecksInfo = "Дубликаты объявления;Историю цены автомобиля;Рынок автомобиля";
        public const string PhoneAdvertChecksPageTitle = "По номеру телефона";
        public const string YearFormat = "{0} год";
        public const string AdvertNotFound = "Не удалось найти объявление";
        public const string DaysOnSale = "Дней в продаже";
        public const string ConnectionErrorString = "Проверьте соединение с интернетом. Интернет отсутствует либо соединение слишком медленное";
        public const string AllRegions = "Все регионы";
        public const string YourRegion = "Ваш регион";
        public const string SelectedRegion = "Выбранный регион";
        public const string ChecksHistoryReports = "Мои отчёты";
        public const string ChecksHistory = "История проверок";
        public const string ChecksRequest = "История запросов";
        public const string CheckProgress = "Загружаем...";
        public const string CarCheckNotFound = "Автомобиль не найден";
        public const string CarChecksEmptyText = "У вас пока нет отчетов по проверкам автомобиля :\u00AD(";
        public const string DataLoading = "Загрузка данных";
        public const string BlockedCarAdvertAlert = "Это объявление будет доступно через 3\u00A0часа. У вас есть возможность бесплатно активировать тариф «Бизнес» для\u00A0получения доступа к\u00A0объявлениям без\u00A0задержек";
        public const string BlockedCarAdvertAlertTariff = "Это объявление будет доступно через 3\u00A0часа. Подключите платный тариф, чтобы получать доступ к\u00A0объявлениям без\u00A0задержек";

        public const string Attention = "Внимание";
        public const string Additionally = "Дополнительно";
        /// <summary>
        /// Two choices for the damaged-car filter. CarBroken and CarNotBroken lower down are
        /// adjectives describing a single car and are separate values.
        /// </summary>
        public const string WithoutBroken = "Кроме битых";
        public const string OnlyBroken = "Только битые";
        /// <summary>
        /// PersonalSeller and AutoDealer are plurals, and their …Single twins are singular.
        /// SellerType.Owner and SellerType.Dealer repeat the singular texts.
        /// </summary>
        public const string PersonalSeller = "Частники";
        public const string PersonalSellerSingle = "Частник";
        public const string AutoDealerSingle = "Автодилер";
        public const string AutoDealer = "Автодилеры";
        public const string ReestablishAdvertFromHidden = "Восстановить из скрытых";
        public const string Entrance = "Вход";

        public const string FreeTariffAlert = "Приобретая тариф, вы\u00A0сможете получать:\n– объявления без\u00A0задержек\n– неограниченный доступ к\u00A0контактам продавцов и\u00A0переходам на\u00A0сервисы объявлений\n– доступ к\u00A0рынку\n– и\u00A0многое другое";
        public const string DearUser = "Воспользуйтесь преимуществами платного тарифа";
        public const string EnterNameOfCity = "Введите название города";
        public const string PasswordsMismatch = "Пароли не совпадают";
        public const string PasswordHasUnavailableSymbols = "Пароль содержит запрещенные символы";
        /// <summary>
        /// Two placeholders: a count and the word for it. With 2 and SymbolsPaucal it reads
        /// "Слишком короткий пароль, добавьте ещё 2 знака"; with 5 the matching word is
        /// SymbolsPlural, giving "5 знаков".
        /// </summary>
        public const string PasswordIsShortFormat = "Слишком короткий пароль, добавьте ещё {0} {1}";
        public const string PasswordIsPopular = "Пароль является популярным, добавьте eще символ";
        /// <summary>
        /// States a six-character minimum and the allowed characters as text only. Nothing in this
        /// text encodes the rule, so a change to the checking logic leaves the message unchanged.
        /// </summary>
        public const string PasswordInfo = "Пароль должен содержать не менее 6 знаков, только латинские буквы или цифры";

        public const string NoNumberMessage = "Для получения номера продавца откройте объявление";
        public const string NoNumberTitle = "Нет номера";

        public const string FailedPurchase = "Не удалось совершить платеж. Попробуйте еще раз";
        public const string SuccessPurchase = "Платеж выполнен";
        public const string SuccessPurchase2 = "Всё оплачено";

        public const string NotSelected = "Не выбрано";
        public const string NoRights = "Нет прав";

        /// <summary>
        /// One placeholder for the allowed amount together with its noun, for example "1 поиск"
        /// built from a count and SearchSingular. FreeTariffSearchSavePopupMessage states the paid
        /// limit of 20 as fixed text.
        /// </summary>
        public const string FreeTariffSearchSavePopupTitleMessageFormat = "В бесплатном тарифе можно сохранить только {0}";
        public const string FreeTariffSearchSavePopupMessage = "Подключите платный тариф и сохраняйте до 20 поисков";
        public const string PaidTariffSearchSavePopupTitle = "Вы уже сохранили максимальное число поисков";
        public const string PaidTariffSearchSavePopupMessage = "Удалите поиски, которые уже неактуальны для вас";
        public const string GoToMySearch = "Перейти в Мои поиски";

        // Debug
        public const string TokenPushHasBeenCopied = "Токен скопирован";
        /// <summary>
        /// Debug texts: status messages for copying a push token, and labels for a deliberate crash
        /// and an animation test. None has a placeholder.
        /// </summary>
        public const string TokenPushIsEmpty = "Токен пустой";
        public const string CopyTokenPush = "Копировать токен пушей";
        public const string TestAppCrash = "Уронить приложение !!!";

        public const string ChangeSearchAdvertView = "Сменить вид ленты поиска";

        public const string TestLottie = "Протестировать rLottie";
        public const string Well = "Хорошо";

        public const string DataNotFound = "Данные не найдены...";
        public const string Discount = "Скидка";

        public const string YouHaveNoFavorites = "Здесь пока пусто";
        public const string YouHaveNoFavoritesDescription = "Добавляйте объявления в избранное, чтобы следить за\u00A0ценой или проверять, за\u00A0сколько в итоге продали авто";

        public const string CodeFromSMS = "Код из СМС";
        public const string MyPassword = "Мой пароль";
        public const string GetCode = "Получить код";
        /// <summary>
        /// Again and BySms are lowercase tails with no leading space. Attaching one to a label
        /// needs Space in between, as in GetCode + Space + Again.
        /// </summary>
        public const string Again = "повторно";
        public const string BySms = "по СМС";
        public const string InvalidCode = "Неправильный код";
        public const string ForgotPassword = "Забыли пароль?";
        /// <summary>
        /// Ends with a colon, so it introduces an input that follows rather than standing alone as
        /// a title.
        /// </summary>
        public const string CreatePassword = "Придумайте пароль:";

        /// <summary>
        /// OnSale ends with a colon, while DaysOnSale holds similar words without one. The colon
        /// form expects a value right after it.
        /// </summary>
        public const string OnSale = "Дней в продаже:";
        public const string NotSpecified = "Не указана";
        public const string NoExpensesSpecified = "Не указаны";
        public const string History = "История";

        public const string FindReport = "Найти отчет";
        /// <summary>
        /// Has a \n after "авто ", and the space before the break is kept, so the first line ends
        /// with a space.
        /// </summary>
        public const string CarCheckFromAutoteka = "Проверка авто \nот Автотеки";
        public const string EnterVinOrNumberInToTheFieldAbove = "Введите VIN, госномер или номер кузова в поле выше";
        public const string SelectAutotekaReport = "Выберите отчет Автотеки Lite или Автотеки";
        public const string GetReport = "Получите отчет";
        public const string CheckReportSample = "Пример отчета";
        public const string CheckReportsSample = "Пример отчетов";
        public const string CheckReportSampleAutotekaLite = "Пример отчета Автотеки Lite";
        public const string CheckReportSampleAutotekaFull = "Пример отчета Автотеки";
        /// <summary>
        /// U+2022 bullet, larger than Bullet (U+00B7). BankCardsDots uses the same U+2022 character
        /// four times.
        /// </summary>
        public const string SmallCircle = "•";

        /// <summary>
        /// Display names of four listing sources, in the order SearchDescription uses. Texts that
        /// need the names in another grammatical case, such as FeaturesDescription, spell them
        /// inline instead of using these constants.
        /// </summary>
        public const string Dorvira = "Авито";
        public const string Autoru = "Авто.ру";
        public const string Drom = "Дром";
        public const string Youla = "Юла";

        /// <summary>
        /// Three \n split the sentence into four fixed lines, so the layout does not adapt to the
        /// width. Shortening the text means moving the breaks as well.
        /// </summary>
        public const string ProvideRealNumber = "Один и тот же подменный номер в разный\nпериод времени может быть у разных\nпродавцов. Введите реальный номер\nпродавца.";

        public const string GalralioReports = "Отчёты Galralio";
        public const string AvtocodReports = "Отчёты Автокод";
        public const string ShowReports = "Показывать отчеты";

        /// <summary>
        /// Ends with a colon and introduces the report choices that follow.
        /// </summary>
        public const string SelectCheckReportType = "Выберите вариант отчета:";
        public const string BuyAutotekaLite = "Купить Автотеку Lite";
        public const string BuyAutotekaLite2 = "Отчет Автотеки Lite";
        public const string AutotekaLiteDescription = "Краткий отчет Автотеки";
        public const string BuyAutotekaFull = "Купить Автотеку";
        public const string BuyAutotekaFull2 = "Отчет Автотеки";
        public const string AutotekaFullDescription = "Полный отчет Автотеки";
        /// <summary>
        /// Three sentences saying that a short report cannot be upgraded to the full one. Both
        /// report kinds are named inline, so renaming a kind means editing this text too.
        /// </summary>
        public const string AutotekaBuyDisclaimer = "Заказав отчет Автотеки Lite, нельзя будет улучшить его до полной версии отчёта. Необходимо будет заказать полный отчет Автотеки отдельно.";
        public const string WhatsInAutotekaLite = "Что входит в отчет Автотеки Lite?";
        public const string WhatsInAutotekaFull = "Что входит в отчет Автотеки?";
        /// <summary>
        /// Ends with a space after the question mark, so text joined after it already has its
        /// separator.
        /// </summary>
        public const string WhatsInAutotekaPrecheck = "Что входит в\u00A0предпроверку Автотеки? ";
        public const string BuyingCheck = "Покупка отчёта";
        public const string BackToChecks = "Продолжить работу";
        public const string MakingCheck = "Отчет формируется";
        public const string MakingCheckDescription = "Обычно это занимает несколько минут. Вы можете продолжить работу, а мы пришлём уведомление, когда отчёт загрузится";

        public const string Lite = "Lite";
        public const string AddYourComment = "Добавьте комментарий, чтобы\nмы смогли стать лучше для вас:)";

        /// <summary>
        /// Relative day labels. CarAdvertDateFormat.TodayAtTime and YesterdayAtTime start with the
        /// same words and add a time, so the two groups should be reworded together.
        /// </summary>
        public const string Today = "Сегодня";
        public const string Yesterday = "Вчера";
        public const string TimeAgo = "Давно";

        public const string PreChecksFromAutoteka = "Предпроверка от Автотеки";
        public const string PreCheckAutoteka = "Предпроверка Автотеки";

        public const string AuctionPrice = "Цена аукциона";
        public const string AdvertPriceInfo = "Цена авто в объявлении";
        public const string GetAutotekaCheck = "Получить отчет Автотеки";

        public const string NoSelectedFilters = "Фильтры не выбраны";
        public const string RealMileage = "Реальный пробег";
        /// <summary>
        /// FakeMileage is the long label and Twisted its short form. RealMileage and Real form the
        /// matching pair for unaltered mileage.
        /// </summary>
        public const string FakeMileage = "Скрученный пробег";
        public const string Real = "Реальный";
        public const string Twisted = "Скручен";
        public const string InPledge = "В залоге";
        public const string WorkInTaxi = "Работа в такси";
        public const string WorkInCarsharing = "Работа в каршеринге";
        public const string MaxOwnersInPts = "Максимум владельцев по ПТС";
        public const string HowManyPlacementsOnDorvira = "Сколько размещений на Авито";
        /// <summary>
        /// Names three kinds of data inline. It describes hiding listings where that data is
        /// missing, not listings where the data is bad.
        /// </summary>
        public const string AutotekaHideAds = "Скрыть объявления у которых отсутствуют сведения о ДТП, пробеге, оригинальности ПТС";
        /// <summary>
        /// Quotes the tariff name «Бизнес», which is the text of Business. BusinessTariffOnly and
        /// several trial texts quote it the same way, so renaming the tariff touches each of them.
        /// </summary>
        public const string AutotekaPreCheckedFeedLimited = "Фильтрация предпроверенной ленты доступна только\u00A0на тарифе «Бизнес»";
        public const string AutotekaPreCheckConnect = "Для подключения предпроверенной ленты обратитесь к менеджеру Харабы";
        public const string MoreAboutTariff = "Подробнее о тарифе";
        public const string AdsOnlyWithAutoteka = "Показывать только авто\u00A0с\u00A0предпроверкой";
        public const string ShowDuplicates = "Показывать дубликаты";
        public const string ShowRemovedFromAds = "Показывать объявления, снятые с публикации";

        public const string EvaluateSearchTab = "Оцените вкладку «Поиск»";
        public const string EvaluateSearch = "Оценить поиск";
        public const string EvaluateOneMoreTime = "Оценить ещё раз";
        public const string YouCheckTheCarBefore = "Вы уже проверяли авто";
        public const string UpdateAutoteka = "Обновить Автотеку";
        public const string UpdateAutotekaLite = "Обновить Автотеку Lite";

        /// <summary>
        /// Genitive forms. Prefixing "Отчет " to AutotekaLite2 gives exactly BuyAutotekaLite2, and
        /// prefixing it to AutotekaFull2 gives BuyAutotekaFull2, although those are stored as
        /// separate literals.
        /// </summary>
        public const string AutotekaLite2 = "Автотеки Lite";
        public const string AutotekaFull2 = "Автотеки";

        public const string ShowAll = "Посмотреть все";
        public const string LoadingError = "Ошибка загрузки";
        /// <summary>
        /// One placeholder for the count, so 3 gives "Выбрано: 3". FilterSingular, FilterPaucal and
        /// FilterPlural exist if the count should carry its noun.
        /// </summary>
        public const string SelectedFiltersFormat = "Выбрано: {0}";
        public const string Clear = "Очистить";

        public const string MyPromoCodes = "Мои промокоды";
        public const string PromoCode = "Промокод";
        /// <summary>
        /// The \n forces the break right after "на", so that word always ends the first line.
        /// </summary>
        public const string InsertPromocode = "Вставьте его в поле промокода на\nстранице оплаты указанного тарифа";
        public const string FoundPromocode = "Промокод найден";
        public const string Copy = "Скопировать";
        public const string Description = "Описание";

        public const string LinkCopy = "Ссылка скопирована";
        public const string LinkCantGet = "Не удалось получить ссылку, обратитесь в службу поддержки";

        public const string BusinessTariffOnly = "Только на тарифе «Бизнес»";

        /// <summary>
        /// Profseller is the abbreviation and ProfsellerFull the full form. SellerType.Profseller
        /// repeats the abbreviation, and ProfSellerTitle is an unrelated text about tariff access
        /// despite its similar name.
        /// </summary>
        public const string Profseller = "Проф. продавец";
        public const string ProfsellerFull = "Профессиональный продавец";
        public const string ProfSellerTitle = "Фильтр доступен на платных тарифах";

        public const string PreCheckedFeedFromAutoteka = "Предпроверенная лента объявлений";
        public const string PreCheckedFeedFromAutotekaDesc = "Узнавайте о\u00A0состоянии авто из поиска. Предпроверку проходят все объявления Авито и\u00A0часть\u00A0— с\u00A0Дрома и\u00A0Авто.ру.";
        /// <summary>
        /// Four pre-check outcomes: no remarks, missing data, non-critical remarks and critical
        /// remarks. DataHasNotLoadedYet covers the pending state and
        /// PreCheckIsNotAvailableForThisTariff the locked one. The Autoteka…Description texts much
        /// lower describe the same states by color.
        /// </summary>
        public const string ThisCarHasClearPreCheck = "Замечаний нет";
        public const string SomeCarDataAbsent = "Не хватает данных";
        public const string NonCriticalIssuesFound = "Есть замечания, но они не критичные";
        public const string CriticalIssuesFound = "Замечания критичные";
        public const string DataHasNotLoadedYet = "Данные еще не загрузились";
        public const string PreCheckIsNotAvailableForThisTariff = "Результаты не доступны на бесплатном тарифе";
        public const string YouCanFindAllThatInfoInTheAdCard = "Информация появится на\u00A0странице авто.";
        public const string YouCanFindAllThatInfoInTheAdCardUseImv = "Всю эту информацию вы можете найти на\u00A0странице авто в\u00A0блоке «Предпроверка от\u00A0Автотеки»";
        public const string YouCanSetAutotekaPreCheckedFeedSettings = "Чтобы видеть только предпроверенные авто, включите такую опцию в фильтрах поиска.";
        public const string AutotekaPreCheckFeedSettings = "Настройте предпроверенную ленту так, как вам нужно. Например, уберите из поиска авто с\u00A0залогом или после серьезного ДТП.";
        public const string AutotekaPreCheckPushDescription = "Пуш-уведомления и\u00A0телеграм-бот не\u00A0дадут пропустить новые объявления с\u00A0предпроверкой.";
        public const string AutotekaChecksBalanceDescription = "Неиспользованные проверки спишутся после окончания тарифа";
        public const string CheckCarDescription = "Проверяйте автомобиль настолько, насколько этого требует ситуация, а мы предоставим вам инструменты";
        public const string ComparingTariffs = "Сравнение тарифов";
        public const string ComparingTariffsButton = "Сравнить тарифы";
        public const string CantChoose = "Не могу выбрать";
        public const string LeaveOrder = "Оставить заявку";

        /// <summary>
        /// Labels for comparing tariffs. Start, Comfort and Business are the tariff names that
        /// other texts quote in guillemets, and Delay3Hours states the delay as fixed text.
        /// </summary>
        public const string ImmediateAdsOutput = "Моментальная выдача объявлений";
        public const string ImmediateAdsOutputDesc = "Объявления отображаются в ленте поиска в\u00A0момент публикации на\u00A0сайте источника";
        public const string Delay3Hours = "Задержка 3 часа";
        public const string Start = "Старт";
        public const string Comfort = "Комфорт";
        public const string Business = "Бизнес";
        public const string NoNotifications = "Без уведомлений";
        public const string SavedSearches = "Сохранённые поиски";
        public const string SavedSearchesDesc = "Можно применить несколько сохранённых поисков одновременно";
        public const string ConnectPrecheckedFeed = "Подключить предпроверенную ленту";
        public const string ShowPreCheckedFromAutotekaOnly = "Показывать объявления только с предпроверкой от Автотеки";

        public const string Unavailable = "Недоступно";
        public const string MoreInfo = "Подробнее";
        public const string DataRelevanceInfo = "Актуально на";

        public const string DeleteAccount = "Удалить акаунт";
        public const string DeleteAccountConfirmation = "Вы уверены, что хотите удалить акаунт?";

        /// <summary>
        /// Market statistics labels. AvgSoldDays abbreviates "Ср." to stay short, and
        /// CountSoldForThreeMonths differs from its Full twin only by abbreviating "мес".
        /// </summary>
        public const string AvgPrice = "Средняя цена";
        public const string AvgMileage = "Средний пробег";
        public const string AvgSoldDays = "Ср. срок продажи";
        public const string Liquidity = "Ликвидность";
        public const string CountSoldForThreeMonths = "Продано за 3 мес";
        public const string CountSoldForThreeMonthsFull = "Продано за 3 месяца";
        public const string IncludeToReport = "Включить в расчёт";
        public const string ExcludeFromReport = "Исключить из расчёта";
        /// <summary>
        /// Three placeholders: sold count, published count and percentage, in that order. With 30,
        /// 120 and 25 it reads "…продано 30 авто из 120 … составляет 25%", which is consistent
        /// because 30 of 120 is 25 percent. The percentage is an argument and is not computed here.
        /// </summary>
        public const string LiquidityDescriptionFormat = "За 3 месяца было продано {0} авто из {1} опубликованных за данный период, что составляет {2}%";

        public const string CurrentTariff = "Мой тариф";
        public const string FreeBusinessTariff = "Тариф «Бизнес» бесплатно";
        /// <summary>
        /// Fifteen minutes is written into the text. AccessFor15Minutes and PopupHelpBlockText2
        /// state the same duration as fixed text.
        /// </summary>
        public const string FreeBusinessActivate = "Активировать на 15 минут";
        public const string FreeBusinessActivated = "Подключен пробный тариф «Бизнес»";
        /// <summary>
        /// Benefit lines for the trial tariff, each starting with a noun in the accusative. That
        /// lets each one continue a lead-in such as YouGetting ("Вы получаете:").
        /// </summary>
        public const string TrialTariffFast = "Мгновенную выдачу объявлений";
        public const string TrialTariffUnlimited = "Неограниченный доступ к\u00A0контактам продавца и переходам на сервисы объявлений";
        public const string TrialTariffMarketAccess = "Доступ к анализу авто на Рынке";
        public const string TrialTariffFreeAutoteka = "Бесплатную предпроверку объявлений Автотекой";
        public const string TrialTariffFilter = "В фильтрах откроется функция «Предпроверка Автотеки»";
        public const string TrialTariffOther = "Другие преимущества тарифа «Бизнес»";
        public const string NotActivatedTrialPeriod = "Не удалось активировать пробный период. Попробуйте позже.";
        public const string Understand = "Понял";
        public const string TelegramBot = "Телеграм-бот";
        public const string MyBalance = "Мой баланс";
        public const string PersonalData = "Личные данные";
        public const string ChecksBalance = "Баланс проверок";
        public const string AutotekaLiteCheckName = "Краткие отчеты - Автотека Lite";
        public const string AutotekaFullCheckName = "Полные отчеты Автотеки";
        public const string AutotekaChecksDesc = "Проверки, входящие в\u00A0тариф, спишутся после его окончания";
        /// <summary>
        /// ActiveTo is masculine and DelayActiveTo feminine, and each must agree with its subject.
        /// The masculine "Тариф" takes ActiveTo; a feminine noun such as "Услуга" takes
        /// DelayActiveTo.
        /// </summary>
        public const string ActiveTo = "Активен до";
        public const string DelayActiveTo = "Активна до";
        public const string SelectAnotherTariff = "Выбрать другой тариф";
        public const string YouGetting = "Вы получаете:";
        public const string HiddenSettings = "Скрытые настройки";
        /// <summary>
        /// A \n after the comma breaks the text into two lines.
        /// </summary>
        public const string BalanceDescription = "Расходуйте его на покупку тарифов,\nотчетов Автотеки";
        public const string Vpn = "VPN";
        /// <summary>
        /// The \n comes after "лучше ", so the first line ends with a space.
        /// </summary>
        public const string TurnOffVpn = "Из-за VPN могут быть ошибки — лучше \nего отключить";
        /// <summary>
        /// Steering-wheel sides, both masculine to agree with CarWheel ("Руль").
        /// </summary>
        public const string LeftSteeringWheel = "Левый";
        public const string RightSteeringWheel = "Правый";
        public const string Showroom = "Автосалон";
        public const string PrivateInPerson = "Частное лицо";
        public const string NotificationsPush = "Пуш-уведомления";
        /// <summary>
        /// PriceDeviationFromMarket and PriceDeviationMarket further down hold identical text.
        /// </summary>
        public const string PriceDeviationFromMarket = "Отклонение от Рынка";
        public const string SetPriceDeviationFromMarket = "+ Задать отклонение цены от рынка";
        /// <summary>
        /// Lowercase fragments meant to follow a number or amount, for example "5% " + BelowMarket.
        /// AboveMarketTitle and BelowMarketPageTitle are title case, and BelowMarket2 is sentence
        /// case.
        /// </summary>
        public const string AboveMarket = "выше рынка";
        public const string AboveMarketTitle = "Выше Рынка";
        public const string BelowMarket = "ниже рынка";
        public const string BelowMarket2 = "Ниже рынка";
        /// <summary>
        /// And and On are bare lowercase words with no spaces around them. AndSpace further down
        /// already includes the spaces around "и".
        /// </summary>
        public const string And = "и";
        public const string On = "на";
        /// <summary>
        /// PercentFormat puts a space before the sign ("15 %") and PercentFormat2 does not ("15%").
        /// The space in PercentFormat can break, so only PercentFormat2 never separates the number
        /// from the sign.
        /// </summary>
        public const string PercentFormat = "{0} %";
        public const string PercentFormat2 = "{0}%";
        public const string Sources = "Источники";
        public const string AllSources = "Все источники";
        public const string VehicleType = "Тип ТС";
        public const string Country = "Страна";
        public const string CountryManufacture = "Страна производителя";
        public const string ModelsAndGenerations = "Модели и поколения";
        public const string Models = "Модели";
        public const string MarkAndModelsAndGenerations = "Марки, модели, поколения";
        public const string MarkModelGeneration = "Искать авто по марке и модели";
        public const string Exclude = "Исключить";
        public const string Alphabetically = "По алфавиту";
        /// <summary>
        /// One placeholder for the limit, followed by the genitive plural "марок", which reads
        /// correctly for counts such as 5, 10 or 20.
        /// </summary>
        public const string PaidTariffBrandsCount = "Можно выбрать не больше {0} марок";
        public const string AllMarks = "Все {0}";
        public const string DescriptionSelectedOrExcludedBrands = "В платном тарифе есть возможность выбирать или исключать до {0} марок";
        public const string ViewTariffs = "Посмотреть тарифы";
        public const string SelectOrExclude = "Выбрать или исключить";
        public const string SelectAllModel = "Все модели";
        public const string MarkAndModel = "Марка и модель";
        public const string SearchesNotWorkFullCapacityTitle = "Фильтры этого поиска не\u00A0сработают";
        /// <summary>
        /// Contains "\n\n", so it renders as two paragraphs: the limitation, then the call to take
        /// a paid tariff.
        /// </summary>
        public const string SearchesNotWorkFullCapacityDescription = "На бесплатном тарифе\u00A0нельзя исключить марки или выбрать несколько. Поэтому этот сохраненный поиск покажет авто всех марок.\n\nПодключите платный тариф, чтобы настроить фильтры так, как вам нужно.";
        public const string BuyTariffPrimary = "Подключить тариф";
        public const string ExtendPaidTariffPrimary = "Продлить платный тариф";
        public const string ApplySearchForAllBrandsSecondary = "Смотреть всё подряд";
        /// <summary>
        /// Ends with 😞, which lies outside the Basic Multilingual Plane. It takes two UTF-16 code
        /// units, so string.Length counts it as 2, and cutting the text by length must not split
        /// that pair.
        /// </summary>
        public const string TariffHasEndedTitle = "Настройки могут сброситься 😞";
        public const string TariffHasEndedDescription = "Если вы\u00A0отредактируете поиск, а\u00A0потом купите тариф. Это особенность бесплатной версии. \n\nПродлите тариф сейчас, чтобы сохранить текущие настройки.";
        public const string ResetMarksAndChangeSecondary = "Всё равно изменить поиск";
        public const string SelectAtLeastOneMark = "Выберите хоты бы одну марку для исключения";
        public const string YearOfIssue = "Год выпуска";
        public const string PriceWithCurrency = "Цена, ₽";
        public const string BodyColor = "Цвет кузова";
        public const string CarCondition = "Состояние авто";
        public const string RestrictionsOnRegistrationActions = "Ограничения на регистрационные действия";
        public const string RestrictionsOnRegistration = "Ограничения на регистрацию";
        public const string Stealing = "Розыск";
        public const string BulletinBoardTags = "Теги досок объявлений";
        public const string ModelsFormat = "Модели {0}";
        public const string WithoutRestrictions = "Без огранич.";
        public const string WithRestrictions = "С огранич.";
        /// <summary>
        /// Three owner-count filter choices. These are fixed phrases, unlike the Owner singular,
        /// paucal and plural words, which combine with any number.
        /// </summary>
        public const string OneOwner = "1 владелец";
        public const string UpToTwoOwners = "До 2 владельцев";
        public const string ThreeAndMoreOwners = "3 и более владельцев";
        public const string Decreased = "Снижалась";
        /// <summary>
        /// NotDecreased is abbreviated with a dot to stay short, in the same way as
        /// WithoutRestrictions and WithRestrictions.
        /// </summary>
        public const string NotDecreased = "Не снижал.";
        public const string NoticeBoard = "Сервисы объявлений";
        public const string DealerWebsites = "Дилерские сайты";
        public const string ConnectNotifications = "Подключить уведомления";
        public const string Telegram = "Телеграм-бот";
        public const string PriceDeviationMarket = "Отклонение от Рынка";
        public const string InRubles = "В рублях";
        public const string InPercents = "В процентах";
        /// <summary>
        /// Title ends with the kilometre unit after a comma, the same shape as MileageInKilometers.
        /// </summary>
        public const string ExpandRadiusSearchByCity = "Расширить радиус поиска по городу, км";
        public const string ToTheMarket = "В рынок";
        /// <summary>
        /// ShowAdsWithoutMarket is about listings where the market price is missing;
        /// ShowAdsWithoutIncomeOrLoss below is about listings where the forecast price is missing.
        /// </summary>
        public const string ShowAdsWithoutMarket = "Показывать объявления, в\u00A0которых цена по\u00A0рынку не\u00A0определена";
        public const string ShowAdsWithoutIncomeOrLoss = "Показывать объявления, в которых прогнозная цена не определена";
        public const string NameOfSearch = "Название поиска";
        /// <summary>
        /// Lowercase channel names for joining into one line. NotificationsTypePush + Comma + Space
        /// + NotificationsTypeEmail gives "пуши, почта"; Comma has no space of its own, so Space is
        /// needed.
        /// </summary>
        public const string NotificationsTypePush = "пуши";
        public const string NotificationsTypeEmail = "почта";
        public const string NotificationsTypeTelegram = "телеграм-бот";
        public const string NotificationsDisabled = "Уведомления отключены";
        public const string ContinueGuarantee = "Продленные гарантии";
        public const string RoadAssistanceCards = "Карты помощи на дорогах";
        public const string MaxBid = "Макс. ставка";
        public const string MyBid = "Моя ставка";
        public const string PleaseWait = "Пожалуйста, подождите";
        public const string CarNotFound = "Авто не найдено";
        /// <summary>
        /// Two \n split one sentence into three lines at fixed points.
        /// </summary>
        public const string CarNotFoundTryUseVin = "Мы не нашли данные авто\nпо вашему запросу. Введите VIN или\nгосномер, чтобы получить отчёт";
        public const string EnterVinOrRegNumber = "Ввести VIN / госномер";
        public const string Next = "Далее";
        public const string MileageHistoryInReportExists = "Есть история пробега в отчете?";
        public const string AutotekaMileageDescription = "В автотеке Lite история пробега только по\u00A0данным ТО, в\u00A0полном отчете Автотеки — полная история пробега";
        public const string CantLogin = "Не удалось войти, попробуйте перезагрузить приложение";
        public const string NotFoundInGalralioDatabase = "Не найден в базе Galralio";
        public const string CodeDidNotCome = "Код не приходит";
        /// <summary>
        /// Same text as MinLengthError further down. The noun comes before the number, so it never
        /// needs to agree with the count.
        /// </summary>
        public const string MaxCountAvailableValuesFormat = "Максимальное количество допустимых значений - {0}";
        public const string MinCountOfChars = "Минимальное число символов - {0}";
        public const string UnallowedSymbolEntered = "Введен недопустимый символ";
        public const string AutoHisotryNotFoundCheckTheNumber = "Не удалось найти отчет по авто";
        public const string ChangesSaved = "Изменения сохранены";
        public const string SearchesApplied = "Поиски применены";
        public const string SearchesDeleted = "Поиски удалены";
        public const string RegionsChanged = "Регионы изменены";
        public const string NotificationsChanged = "Уведомления изменены";
        public const string FailedToUpdateNotificationSettings = "Не удалось обновить настройки уведомлений";
        /// <summary>
        /// One placeholder for what is being deleted, count and noun included. With "2 поиска"
        /// (using SearchPaucal) it reads "Вы уверены, что хотите удалить 2 поиска?".
        /// </summary>
        public const string ConfirmDeleteSearchesFormat = "Вы уверены, что хотите удалить {0}?";
        public const string Editing = "Редактирование";
        public const string NewSearch = "Новый поиск";
        public const string Create = "Создать";
        public const string Actions = "Действия";
        public const string ConfigureNotificationsForAllSelectedSearches = "Настроить уведомления для всех выбранных поисков";
        public const string Enter = "Введите";
        public const string EnterBrand = "Введите марку";
        public const string EnterModel = "Введите модель";
        public const string EnterGeneration = "Введите поколение";
        public const string AppliedMoreThanOneSearchTitle = "Применено более 1 поиска";
        public const string AppliedMoreThanOneSearchMessage = "Отредактировать сохраненные поиски и создать новый поиск можно во вкладке Мои поиски";
        public const string ConfirmClearAllFiltersMessage = "Вы уверены, что хотите очистить все фильтры?";
        public const string FiltersCleared = "Параметры сброшены";
        public const string DoNotHaveSavedSearches = "У вас пока нет сохраненных поисков";
        public const string ConfirmDeleteOneSearchTitle = "Вы уверены, что хотите удалить поиск?";
        public const string SearchIsUnavailable = "Этот поиск недоступен";
        /// <summary>
        /// Two placeholders: a form of "available" and a counted phrase. With AvailableSingular and
        /// "1 сохраненный поиск" it reads "На бесплатном тарифе доступен только 1 сохраненный
        /// поиск". With AvailablePaucalPlural and "3 сохраненных поиска" the verb becomes
        /// "доступно".
        /// </summary>
        public const string FreeTariffSearchUnavailableMessage = "На бесплатном тарифе {0} только {1}. Подключите платный тариф, чтобы продолжить работу с этим поиском";
        public const string EnterData = "Введите данные";
        public const string AnySource = "Любой источник";
        public const string PaidTariffOnly = "Только на платном тарифе";
        public const string SearchNotificationsOnlyOnPaidTariff = "Пуши, уведомления на почту и телеграм-бот доступны только на платном тарифе";
        public const string SearchDelaySwitchOn = "Подключите услугу";
        public const string SearchDelaySwitchOnDescription = "Фильтр доступен при подключенной услуге «Авито до публикации»";
        public const string ProfSellerFilterDescription = "Определяем тех, кто профессионально перепродаёт авто, и\u00A0даём возможность скрыть их объявления на платных тарифах.";
        public const string SearchByCities = "Поиск по городам";
        /// <summary>
        /// Fixed text equal to what VinOrRegLengthError gives with 8, 9 and 17: "Госномер – 8 или 9
        /// символов\nVIN – 17 символов". The limits are arguments there and literals here, so both
        /// must change if a limit changes.
        /// </summary>
        public const string NumberAndVinLimits = "Госномер – 8 или 9 символов\nVIN – 17 символов";
        public const string PreCheckDescription = "Вот какие значки используются в\u00A0предпроверке Автотеки.";
        public const string Symbols = "Условные обозначения";
        public const string Pts = "ПТС";
        public const string OriginalPtsNoData = "Не удалось найти данные о ПТС";
        public const string MileageNoEnoughData = "Не удалось найти данные о пробеге";
        public const string Pledge = "Залог";
        public const string PledgeNotFound = "Залог не найден";
        public const string PledgeDataNotFound = "Не удалось проверить на залоги";
        public const string Restrictions = "Есть ограничения на регистрацию";
        public const string RestrictionsNotFound = "Нет ограничений на регистрацию";
        public const string RestrictionsDataNotFound = "Не удалось проверить на ограничения";
        /// <summary>
        /// Two items separated by ';', with no trailing separator. Each is a lowercase tail that
        /// follows an owner count.
        /// </summary>
        public const string OwnersCountGreenDescriptions = "совпадает с ГИБДД;не совпадает с ГИБДД (в\u00A0объявлении владельцев указано больше, чем в\u00A0ПТС)";
        public const string RoadAccident = "ДТП";
        public const string RoadAccidentGreenDescription = "Без ДТП";
        /// <summary>
        /// The orange and red texts start with an accident count that is fixed in the string, not a
        /// placeholder.
        /// </summary>
        public const string RoadAccidentOrangeDescription = "2 ДТП: незначительные повреждения";
        public const string RoadAccidentRedDescription = "4 ДТП: или серьезные повреждения";
        public const string RoadAccidentGreyDescription = "Не удалось проверить о ДТП";
        public const string Taxi = "Такси";
        public const string TaxiGreenDescription = "Нет данных о работе в такси";
        public const string TaxiRedDescription = "Есть разрешение на работу в такси";
        public const string TaxiGreyDescription = "Не удалось проверить работу в такси";
        public const string Carshering = "Каршеринг";
        public const string ContractSampleTitle = "ДКП";
        public const string CarsheringGreenDescription = "Нет данных о\u00A0каршеринге";
        public const string CarsheringRedDescription = "Автомобиль был в каршеринге";
        public const string CarsheringGreyDescription = "Не удалось проверить работу в\u00A0каршеринге";
        public const string StealingGreenDescription = "Нет данных о розыске";
        public const string StealingRedDescription = "Автомобиль в розыске";
        public const string StealingGreyDescription = "Не удалось проверить на розыски";
        /// <summary>
        /// CarImported and CarNotImported are short masculine participles that agree with
        /// "автомобиль".
        /// </summary>
        public const string CarImported = "Ввезен";
        public const string CarNotImported = "Не ввезен";
        public const string CarImportingInformation = "Ввоз из-за границы";
        public const string CarImportingInformationOrange = "Ввезеный автомобиль";
        public const string OwnersCountInfoDescription = "Количество владельцев из ГИБДД";
        public const string PlacementsCountInfoDescription = "Количество размещений на Авито";
        public const string LastMileageReadingInfoDescription = "Последнее показание пробега";
        /// <summary>
        /// HomePageTitle and MainTab hold identical text. SearchPageTitle and SearchTab,
        /// ServicesTitle and ServicesTab, FavoritePageTitle and FavoritesTab, and MarketPageTitle
        /// and MarketTab are pairs of the same kind.
        /// </summary>
        public const string HomePageTitle = "Главная";
        public const string AboutAppTitle = "О приложении";
        public const string AppCopyright = "© {0} ООО «ХАРАБА»";
        public const string CommonSettingsTitle = "Общие настройки";
        public const string PersonalTariff = "Мой тариф";
        public const string PersonalBalance = "Баланс";
        public const string Notifications = "Уведомления";
        public const string NotificationSettings = "Настройки уведомлений";
        public const string LogoutNotification = "Вы уверены, что хотите выйти?";
        public const string DiscountArea = "Акции и\u00A0промокоды";
        public const string NewbieTraining = "Обучение \nдля\u00A0новичков";
        public const string TrainingTitle = "Обучение";
        public const string ServicesTitle = "Сервисы";
        public const string TrainingHeader = "Вкладка обучения будет доступна в\u00A0ближайшее время";
        public const string TrainingDescription = "Что вам непонятно в нашем приложении?\nПоделитесь, что хотели бы увидеть здесь";
        /// <summary>
        /// Ends with a space, so a tariff name can be appended directly: TariffName + Business
        /// gives "Тариф Бизнес".
        /// </summary>
        public const string TariffName = "Тариф ";
        public const string ThankYou = "Спасибо!";
        public const string MainTab = "Главная";
        public const string SearchTab = "Поиск";
        public const string ServicesTab = "Сервисы";
        public const string FavoritesTab = "Избранное";
        public const string MarketTab = "Рынок";
        public const string Popular = "Популярное";
        public const string OtherBrands = "Остальные марки";
        public const string Back = "Назад";
        public const string PtsPaperType = "Бумажный";
        public const string PtsElectronicType = "Электронный";
        /// <summary>
        /// Five repair-cost buckets ordered by their digit suffix, from no repairs up to more than
        /// two million. Digit groups use ordinary spaces, so a label may wrap inside a number.
        /// </summary>
        public const string FixPriceDesc0 = "Ремонтных работ не было";
        public const string FixPriceDesc1 = "Не более 300 000";
        public const string FixPriceDesc2 = "300 000 - 700 000";
        public const string FixPriceDesc3 = "700 000 - 2 000 000";
        public const string FixPriceDesc4 = "Более 2 000 000";
        public const string FillTheField = "Заполните поле";
        public const string FromAdLink = "Из ссылки на объявление";
        public const string FromPhone = "Из телефона";
        /// <summary>
        /// Five registration-document states. PtsPaperType and PtsElectronicType above give the
        /// document form separately.
        /// </summary>
        public const string PtsStatusActive = "Действующий";
        public const string PtsStatusNotFinished = "Незавершенный";
        public const string PtsStatusAnnulated = "Аннулированный";
        public const string PtsStatusCancelled = "Погашенный";
        public const string PtsStatusRecycled = "Утилизированный";
        public const string New = "Новое";
        public const string TermsOfUse = "Пользовательское соглашение";
        public const string PrivacyPolicy = "Политика конфиденциальности";
        /// <summary>
        /// Names a sample domain as an example. This is text only; no validation rule is taken from
        /// it.
        /// </summary>
        public const string DomainMissed = "Почта должна содержать домен, например, @gmail.com";
        public const string LoginWithPassword = "Вход по паролю";
        public const string SomethingWentWrongTryAgain = "Что-то пошло не так, повторите попытку входа позже";
        public const string Show = "Показать";
        public const string SaveLikeNew = "Сохранить как новый";
        public const string SearchFilterIsExistWithSameName = "Поиск с таким названием уже существует";
        public const string YouRegisteredSuccessuly = "Вы успешно зарегистрированы";
        public const string YouEnteredIntoAccount = "Вы вошли в аккаунт";
        public const string Find = "Найти";
        public const string EnterPromoCode = "Ввести промокод";
        public const string DoYouHavePromoCode = "У вас есть промокод?";
        /// <summary>
        /// Two placeholders: {0} inside the sentence, and {1} after a blank line made with "\n\n".
        /// The breaks are literal LF characters, not Environment.NewLine.
        /// </summary>
        public const string ShareMarketFormat = "Посмотрите рынок автомобиля {0} в приложении Galralio \n\n{1}";
        public const string CopyAndGoToTariffs = "Скопировать и перейти в тарифы";
        public const string CopyAndGoToPay = "Скопировать и перейти к оплате";
        public const string PromoCodeCopied = "Промокод скопирован";
        /// <summary>
        /// DorviraBeforePublication breaks before its second word with \n.
        /// DorviraBeforePublicationWithoutFormatting and DorviraBeforePublicationPurchase hold the
        /// same words on one line.
        /// </summary>
        public const string DorviraBeforePublication = "Авито\nдо публикации";
        public const string DorviraBeforePublicationWithoutFormatting = "Авито до публикации";
        public const string SpecialOffer = "Спецпредложение";
        public const string AdditionalToTariff = "Услуги";
        public const string Connect = "Подключить";
        /// <summary>
        /// ConnectFor14Days fixes fourteen days in the text. ConnectForFewDays takes the count, so
        /// 30 gives "на 30 дней"; its noun is always "дней", which agrees with counts ending in 0
        /// or 5 to 9 and with 11 to 14.
        /// </summary>
        public const string ConnectFor14Days = "На 14 дней";
        public const string ConnectForFewDays = "на {0} дней";
        /// <summary>
        /// One placeholder for minutes, so 10 gives "Доступ к объявлениям за 10 минут до публикации
        /// в …". The noun "минут" is fixed.
        /// </summary>
        public const string AccessBeforePublicationFormat = "Доступ к объявлениям за {0} минут до\u00A0публикации в Авито";
        public const string GalralioUsersnly = "Только для пользователей Galralio";
        public const string WorkWithTariff = "Действует только при\u00A0подключенном\u00A0тарифе";
        public const string HowServiceWorks = "Как работает услуга";
        public const string HowServiceWorksDescription2 = "В разделе «Поиск» вы сможете увидеть только объявления Авито до публикации, включив фильтр:";
        public const string Conditions = "Условия";
        public const string ConditionsDescription = "Если срок действия услуги превышает количество оставшихся дней текущего тарифа, необходимо продлить его на\u00A030\u00A0или\u00A090\u00A0дней. Мы пришлем вам пуш-уведомление, когда придет время продлить тариф";
        public const string ServiceRegion = "Регион";
        public const string ServiceRegionDescription = "Услуга работает только для объявлений из\u00A0одного региона. Если у вас подключена функция изменения региона раз в сутки, на\u00A0странице «Мой тариф» на главной вы\u00A0сможете изменить регион";
        public const string ServiceConnect = "Подключить услугу";
        public const string DorviraBeforePublicationTariff = "Услуга «Авито до\u00A0публикации»";
        public const string AfterBoughtAnyTariff = "После покупки любого тарифа и\u00A0услуги, вы получите уникальную возможность видеть объявления раньше других!";
        public const string SellerCallDescription = "Хотите позвонить продавцу перед тем, как\u00A0его объявление появится в общем доступе? Подключите услугу «Авито\u00A0до\u00A0публикации»";
        /// <summary>
        /// First half of a sentence whose second half is DorviraBeforePublicationDescription2. It
        /// ends with "чтобы", and joined to the second half with a space it reads "…чтобы услуги
        /// после окончания действия тарифа не истекли впустую".
        /// </summary>
        public const string DorviraBeforePublicationDescription = "Продлите текущий или выберите другой тариф на\u00A030\u00A0или 90 дней, чтобы";
        public const string DorviraBeforePublicationDescription2 = "услуги после окончания действия тарифа не\u00A0истекли впустую";
        /// <summary>
        /// Three pieces with a gap. NotWorkDescription ends with "чтобы", NotWorkDescription2 ends
        /// with "не", and NotWorkDescription3 is "впустую". A word placed between pieces 2 and 3,
        /// such as GonePlural ("истекли"), completes the clause.
        /// </summary>
        public const string DorviraBeforePublicationNotWorkDescription = "Сейчас услуга не работает, потому что у\u00A0вас\u00A0нет подключенного тарифа. Купите тариф, чтобы";
        public const string DorviraBeforePublicationNotWorkDescription2 = "услуги не";
        public const string DorviraBeforePublicationNotWorkDescription3 = "впустую";
        public const string ServiceWithTariff = "Услуга действует только при подключенном тарифе.";
        /// <summary>
        /// TariffWillGone1 stops before the remaining time, and TariffWillGone2 starts with
        /// "услуги", so a duration and any connecting words go between them.
        /// </summary>
        public const string TariffWillGone1 = "Ваш тариф заканчивается через";
        public const string TariffWillGone2 = "услуги могут истечь впустую. Хотите подключить тариф?";
        public const string ServiceNotActive = "Услуга не активна";
        public const string ServiceBoughtDescription = "Вы приобрели\u00A0услугу «Авито до\u00A0публикации» на\u00A014\u00A0дней. Следить за\u00A0своим тарифом и\u00A0услугой можно на\u00A0вкладке «Главная»";
        /// <summary>
        /// Stops just before the tariff name. TariffAndServiceBoughtDescription2 starts with "и",
        /// so the name goes between the two pieces with a space on each side.
        /// </summary>
        public const string TariffAndServiceBoughtDescription = "Вы приобрели тариф";
        public const string TariffAndServiceBoughtDescription2 = "и\u00A0услугу «Авито до публикации» на\u00A014\u00A0дней. Следить за\u00A0своим тарифом и\u00A0услугой вы можете на\u00A0вкладке «Главная»";
        public const string AdvertProfileLink = "Посмотреть профиль продавца";
        public const string BuyService = "Покупка услуги";
        public const string SettingsService = "Настройка услуги";
        public const string DorviraBeforePublicationPurchase = "Авито до публикации";
        public const string OnlyDorviraBeforePublication = "Только объявления Авито до\u00A0публикации";
        public const string CarBroken = "Битый";
        public const string CarNotBroken = "Небитый";
        public const string SellerIsDealer = "Продажа от диллера";
        public const string SellerIsOwner = "Продажа от собственника";
        /// <summary>
        /// Adjective and verb forms in singular and plural. They agree with the number of services
        /// or days described, for example GonePlural "истекли" with "услуги".
        /// </summary>
        public const string LastSingle = "оставшийся";
        public const string LastPlural = "оставшиеся";
        public const string GoneSingle = "истек";
        public const string GonePlural = "истекли";
        public const string ConnectTariff = "Подключить тариф";
        public const string AccessFor15Minutes = "Тариф активируется на 15 мин";
        /// <summary>
        /// TrialPeriod and TrialPeriodExpireAt both end just before a remaining time, which follows
        /// after a space.
        /// </summary>
        public const string TrialPeriod = "Пробный период истечет через";
        public const string TrialPeriodBusiness = "Тариф «Бизнес»";
        public const string TrialPeriodExpireAt = "Истечет через";
        public const string TryBusinessTariff = "Попробовать бесплатно тариф «Бизнес»";
        public const string TrialBusiness = "Тариф активирован";
        public const string TrialPeriodExpired = "Тариф «Бизнес» истек";
        /// <summary>
        /// After its dash it repeats the offer in TrialPeriodHiddenTitle with a lowercase first
        /// letter. The space before the last word differs, though: it is non-breaking here and
        /// ordinary there.
        /// </summary>
        public const string TrialPeriodExpiredTitle = "Тариф «Бизнес» истек – выиграйте скидку на покупку любого\u00A0тарифа длительностью 30\u00A0или\u00A090\u00A0дней";
        public const string TrialPeriodHiddenTitle = "Выиграйте скидку на покупку любого\u00A0тарифа длительностью 30\u00A0или\u00A090 дней";
        /// <summary>
        /// "\n\n" splits the notice into two paragraphs, and ":(" ends the first.
        /// </summary>
        public const string TrialPeriodExpiredMessage = "У вас снова действуют ограничения :(\n\nТысячи пользователей уже выбрали свой тариф и эффективно используют функции Galralio в работе – не отставайте и вы!";
        public const string GoToTariffs = "Перейти в тарифы";
        public const string CarAdvertDamagedNew = "Битый";
        public const string CarAdvertBeforePublishing = "До публикации";
        public const string ChooseTariff = "Выберите тариф";
        public const string PageNameForPopup = "Имя страницы показа попапа";
        public const string Share = "Поделиться";
        public const string WatchDemoApp = "Посмотреть приложение";
        public const string SwitchOnNotificationTitle = "Разрешите уведомления";
        public const string SwitchOnNotificationDescription = "Чтобы узнавать о скидках, акциях и новых объявлениях по вашим критериям.";
        public const string SwitchOnLocationTitle = "Включить геопозицию";
        /// <summary>
        /// Headers for welcome steps 2 and 4. Step2Text1–5 and Step4Text1–5 hold the option texts
        /// for those two steps.
        /// </summary>
        public const string WelcomeHeaderStep2 = "Какие авто обычно выкупаете?";
        public const string WelcomeDescriptionStep2 = "Можно выбрать несколько вариантов. И\u00A0мы настроим ваш первый поиск.";
        public const string WelcomeHeaderStep4 = "По какой цене хотели бы выкупать авто?";
        public const string WelcomeDescriptionStep4 = "Можно выбрать несколько вариантов.";
        public const string Step2Text1 = "Отечественные";
        public const string Step2Text2 = "Иномарки";
        public const string Step2Text3 = "Легковые";
        public const string Step2Text4 = "Старше 10 лет";
        public const string Step2Text5 = "Младше 10 лет";
        /// <summary>
        /// Price buckets for step 4, ordered by their suffix. Digit groups use ordinary spaces, so
        /// a bucket label may wrap inside a number.
        /// </summary>
        public const string Step4Text1 = "До 300 000";
        public const string Step4Text2 = "От 300 000 до 800 000";
        public const string Step4Text3 = "От 800 000 до 1 500 000";
        public const string Step4Text4 = "От 1 500 000 до 2 500 000";
        public const string Step4Text5 = "От 2 500 000";
        /// <summary>
        /// Ends with an emoji that is a surrogate pair, like the one in TariffHasEndedTitle.
        /// </summary>
        public const string CongratsTitle = "Поиск настроили 😎";
        public const string CongratsDescription = "Другие возможности Galralio — отчёты Автотеки со\u00A0скидкой, выкуп на аукционе, выдача автокредитов, учёт продаж — можно найти в разделе «Сервисы».";
        public const string SwitchOnLocationDescription = "Будем показывать объявления из вашего региона.";
        public const string HomePageDemoDescription = "Чтобы читать новости и узнавать о\u00A0скидках и\u00A0акциях, надо войти в профиль";
        public const string Authorize = "Авторизоваться";
        public const string FavoritePageDemoDescription = "Войдите в приложение, чтобы сохранять объявления и\u00A0следить за\u00A0ценами";
        public const string AuthorizeDemoTitle = "Для доступа ко всем функциям приложения вам необходимо авторизоваться";
        /// <summary>
        /// Pieces of the consent line, each carrying its own spaces. AcceptIfContinue + Custom +
        /// Agreement + AndSpace + ConfidentialPolitic gives "Продолжая, вы принимаете
        /// пользовательское соглашение и политику обработки данных". LoginAcceptIfContinue or
        /// LoginAndRegisterAcceptIfContinue can stand in for the first piece.
        /// </summary>
        public const string AcceptIfContinue = "Продолжая, вы принимаете ";
        public const string LoginAcceptIfContinue = "Нажимая «Войти», вы принимаете ";
        public const string LoginAndRegisterAcceptIfContinue = "Нажимая «Войти или зарегистрироваться», вы принимаете ";
        public const string Custom = "пользовательское ";
        public const string Agreement = "соглашение";
        public const string AndSpace = " и ";
        public const string ConfidentialPolitic = "политику обработки данных";
        public const string LoginForChangeSettings = "Это тестовый режим. Для доступа к фильтрации вам необходимо авторизоваться";
        public const string FilterTagsWarning = "В выдачу попадут только те объявления, у которых есть выбранные теги на\u00A0классифайде";
        public const string Open = "Открыть";
        public const string ConsiderAds = "Учитывать объявления";
        /// <summary>
        /// Three choices for ConsiderAds: current listings only, removed listings only, or both.
        /// </summary>
        public const string OnlyRelevant = "Только актуальные";
        public const string ReleasedOnly = "Только снятые с публикации";
        public const string CurrentAndOutOfPrint = "Актуальные и снятые с публикации";
        public const string Agree = "Согласиться";
        public const string PreCheckWithMinorCrash = "С незначительными повреждениями";
        public const string PreCheckWithMajorCrash = "С сильными повреждениями";
        public const string Original = "Оригинал";
        public const string FilterMarketFreeTariffMessage = "Это тестовый режим, для доступа к фильтрации, вам\u00A0необходимо подключить платный тариф";
        public const string AutotekaIsLoading = "Идет загрузка предпроверки, пожалуйста, подождите";
        public const string ShowRegionsStatistics = "Посмотреть статистику по регионам";
        /// <summary>
        /// Several pairs hold the same text: DorviraNoRevenue and PriceDiffZero,
        /// DorviraPriceIsNotCalculated and DorviraNoDataForRevenue, and DorviraNoPricePrediciton
        /// and DorviraSaleHasNoData. Each pair is stored separately, so a shared rewording must be
        /// made in both.
        /// </summary>
        public const string DorviraNoRevenue = "Цена соответствует прогнозу";
        public const string MarketNoRevenue = "Соответствует\nсредней цене по рынку";
        public const string DorviraPriceIsNotCalculated = "Прогнозная цена не определена";
        public const string MarketPriceIsNotCalculated = "Рынок не определен";
        public const string DorviraNoDataForRevenue = "Прогнозная цена не определена";
        public const string DorviraNoPricePrediciton = "Для расчета цены продажи не\u00A0хватает данных";
        /// <summary>
        /// Takes one argument, the amount below the forecast, already formatted. DorviraRevenueFormat
        /// is its counterpart for amounts above.
        /// </summary>
        public const string DorviraLossFormat = "На {0} ниже прогноза";
        /// <summary>
        /// No placeholder, and it begins with \n. Anything placed in front of it stays on the line
        /// above, so an amount followed by this text renders as two lines. MarketRevenueFormat has
        /// the same shape.
        /// </summary>
        public const string MarketLossFormat = "\nниже средней цены по рынку";
        public const string DorviraRevenueFormat = "На {0} выше прогноза";
        public const string MarketRevenueFormat = "\nвыше средней цены по рынку";
        public const string DorviraSalePrediction = "Прогнозная цена продажи от\u00A0Авито\u00A0{0}";
        public const string DorviraSaleHasNoData = "Для расчета цены продажи не\u00A0хватает данных";
        /// <summary>
        /// One placeholder with no format specifier, so the argument's own formatting under the
        /// culture given to string.Format decides how it looks.
        /// </summary>
        public const string DorviraBeforePublicationFormat = "До публикации на Авито {0}";
        public const string InformationIsLoading = "Идет загрузка информации, пожалуйста, подождите";
        public const string TagsNotFound = "Теги не найдены";
        public const string MarketPageTitle = "Рынок";
        public const string CarsNotFound = "Объявления не найдены";
        public const string ChangeFilterAndRetry = "Попробуйте изменить параметры фильтра";
        public const string NotRated = "Вы пока не оценивали авто";
        public const string DorviraEvaluation = "Диапазон Авито Оценки показывает наиболее вероятную цену продажи авто";
        public const string DorviraEvaluation2 = "Вы сразу увидите, удастся ли заработать на\u00A0перепродаже";
        public const string DorviraEvaluation3 = "Оценку вычисляет сложный алгоритм на\u00A0основании следующих параметров:";
        public const string DorviraEvaluation4 = "Данных похожих автомобилей и их стоимости из\u00A0ДКП";
        public const string DorviraEvaluation5 = "Информации из Автотеки";
        public const string DorviraEvaluation6 = "Спроса и предложения";
        public const string DorviraEvaluation7 = "Как считается Авито Оценка";
        /// <summary>
        /// The step numbers "1." to "5." are written into the text of DorviraEvaluation8, 10, 12,
        /// 14 and 18, not derived from the member names. Inserting a step means renumbering these
        /// texts by hand.
        /// </summary>
        public const string DorviraEvaluation8 = "1. Формируется список похожих авто";
        public const string DorviraEvaluation9 = "Учитываются заключенные сделки за\u00A0последний год. У похожих авто та же марка, модель, поколение и модификация";
        public const string DorviraEvaluation10 = "2. Удаляются аномальные «выбросы»";
        public const string DorviraEvaluation11 = "Алгоритм убирает авто с\u00A0подозрительной ценой\u00A0и\u00A0пробегом";
        public const string DorviraEvaluation12 = "3. Сортировка списка";
        /// <summary>
        /// Limits of 300 and 10 cars appear as text only; no code reads them from here.
        /// </summary>
        public const string DorviraEvaluation13 = "Оставшиеся авто расставляются по\u00A0разнице пробегов и удаленности от\u00A0места продажи. После сортировки остается не\u00A0более 300\u00A0авто. Если их меньше 10, то\u00A0авто\u00A0не\u00A0оценивается";
        public const string DorviraEvaluation14 = "4. Учитываются данные Автотеки, рынка и\u00A0тех.\u00A0характеристик авто";
        /// <summary>
        /// A list separated by ';' that also ends with ';'. A plain split on ';' therefore yields
        /// an empty last item. The same is true of the other DorviraEvaluationBlock strings and
        /// DorviraNotEvaluatedBlock.
        /// </summary>
        public const string DorviraEvaluationBlock0 = "Количество владельцев;Стоимость ремонта;Использование в\u00A0такси и каршеринге;Количество дней в\u00A0такси;Нахождение в\u00A0залоге;Ограничение на\u00A0регистрацию;ПТС;ДТП;";
        /// <summary>
        /// Two items before the trailing ';'.
        /// </summary>
        public const string DorviraEvaluationBlock1 = "Спрос и предложение;Курс валют;";
        /// <summary>
        /// Eleven items before the trailing ';'.
        /// </summary>
        public const string DorviraEvaluationBlock2 = "Комплектация;Год выпуска;Год модели;Цвет;Тип кузова;Тип привода;Тип трансмиссии;Количество дверей;Положение руля;Дополнительные опции;Учет ржавчины;";
        public const string DorviraEvaluation18 = "5. Прогнозируется цена продажи для\u00A0конкретного авто";
        public const string DorviraEvaluation19 = "Алгоритмы машинного обучения рассчитывают Авито Оценку";
        public const string DorviraEvaluation20 = "Какие авто не\u00A0оцениваются";
        /// <summary>
        /// Four items before the trailing ';'. The first item itself contains commas, so splitting
        /// on ',' would break it apart.
        /// </summary>
        public const string DorviraNotEvaluatedBlock = "Новые, редкие, битые;Старше 40 лет;Под заказ;Из закрытых и удаленных объявлений;";
        public const string SetImv = "+ Задать отклонение от прогнозной цены";
        /// <summary>
        /// Income and Loss both put a \n after their second word, so they render as two lines of
        /// matching shape.
        /// </summary>
        public const string Income = "Выше Авито\nОценки";
        public const string Loss = "Ниже Авито\nОценки";
        public const string CostDeviation = "Отклонение от прогнозной цены";
        public const string UnavailableByTariffTitle = "Недоступен по условиям подключенного тарифа";
        public const string EnterPromocode = "Введите промокод";
        public const string ChangeSavedSearchByRestrictionsPromocode = "Измените параметры сохраненного поиска с учетом ограничений промокода";
        /// <summary>
        /// Ends with a colon, so the price limit is expected to follow.
        /// </summary>
        public const string PriceRestrictionsByTariff = "По условиям подключенного тарифа действует ограничение на цену авто:";
        public const string EditSearch = "Редактировать поиск";
        public const string PartOfRegionsIsUnavailable = "Часть регионов вам недоступна по\u00A0условиям подключенного тарифа";
        public const string SpecialConnectionConditions = "Особые условия подключения";
        public const string PriceIsNotInRange = "Цена не входит в допустимый диапазон";
        public const string PriceDeviationInfo = "Введите отрицательное значение, если хотите задать цену ниже рынка";
        /// <summary>
        /// Imv twin of PriceDeviationInfo. Both ask for a negative value to mean "below the
        /// reference price".
        /// </summary>
        public const string PriceDeviationImv = "Введите отрицательное значение, если хотите задать цену\u00A0ниже\u00A0Авито Оценки";
        public const string ConnectAutotekaPrecheck = "Подключить предпроверку";
        public const string LearnDetails = "Что это означает?";
        public const string LearnMore = "Узнать подробнее";
        public const string ViewAds = "Посмотреть объявления";
        public const string RemovedFromPublication = "Снято с публикации";
        /// <summary>
        /// Shows both units, rubles and percent, matching the InRubles and InPercents choices.
        /// </summary>
        public const string PriceDiffTitle = "Отклонение (₽ или %)";
        /// <summary>
        /// Four outcomes of the forecast comparison: a lower price means possible profit, a higher
        /// price means possible loss, an equal price, and no data.
        /// </summary>
        public const string PriceDiffIncome = "Возможная прибыль, так как цена ниже прогноза";
        public const string PriceDiffSpending = "Возможный убыток, так как цена выше прогноза";
        public const string PriceDiffZero = "Цена соответствует прогнозу";
        public const string PriceDiffNoData = "Не хватает данных для прогноза";
        public const string InsufficentDataForMarket = "Недостаточно данных для определения рынка";
        public const string AddNote = "Добавить заметку";
        /// <summary>
        /// AddNote is an infinitive label and AddNote2 a polite imperative; AddCommentTitle uses
        /// the same imperative form.
        /// </summary>
        public const string AddNote2 = "Добавьте заметку";
        public const string EditNote = "Редактировать заметку";
        public const string Note = "Заметка";
        public const string Notes = "Заметки";
        public const string Add = "Добавить";
        public const string Redeemed = "Выкуплено";
        public const string NoteAdded = "Заметка добавлена";
        public const string NoteRemoved = "Заметка удалена";
        public const string NoteEdited = "Заметка отредактирована";
        public const string DocumentUpdate = "Обновление документа";
        public const string DocumentUpdateDescription = "Прочитай документ целиком и нажми кнопку «Согласиться», чтобы продолжить использовать приложение";
        /// <summary>
        /// Singular and plural confirmations. FavoriteDeleteConfirm2 and
        /// ConfirmFavoriteDeleteDescription2 are the forms for several listings.
        /// </summary>
        public const string FavoriteDeleteConfirm = "Точно хотите удалить объявление из избранного?";
        public const string FavoriteDeleteConfirm2 = "Точно хотите удалить объявления из избранного?";
        public const string ConfirmFavoriteDeleteDescription = "Действие нельзя будет отменить. Только найти и добавить объявлениe заново.";
        public const string ConfirmFavoriteDeleteDescription2 = "Действие нельзя будет отменить. Только найти и добавить объявления заново.";
        public const string ConfirmDescription = "Отменить это действие будет невозможно";
        public const string FieldIsEmpty = "Заполните поле";
        /// <summary>
        /// Validation messages. Length errors take their limits as arguments:
        /// PhoneNumberLengthValidationError with 10 gives "Номер телефона – 10 цифр", and
        /// RegNumberLengthError with 8 and 9 gives "Госномер – 8 или 9 символов".
        /// </summary>
        public const string PhoneNumberPrefixValidationError = "Номер должен начинаться с +7";
        public const string PhoneNumberLengthValidationError = "Номер телефона – {0} цифр";
        public const string FullNameUnacceptableSymbolsError = "Используйте только русские буквы и дефис";
        public const string FullNameFormatError = "Укажите фамилию, имя и отчество через пробел";
        public const string VinOrRegFormatError = "VIN или Госномер может содержать только буквы и цифры";
        /// <summary>
        /// Three placeholders: two registration-number lengths, then the VIN length on a second
        /// line after \n.
        /// </summary>
        public const string VinOrRegLengthError = "Госномер – {0} или {1} символов\nVIN – {2} символов";
        public const string VinOrBodyFormatError = "VIN или Номер кузова может содержать только буквы, цифры или дефис";
        public const string VinFormatError = "VIN может содержать только буквы и цифры";
        public const string VinLengthError = "VIN – {0} символов";
        public const string RegNumberLengthError = "Госномер – {0} или {1} символов";
        public const string RegNumberFormatError = "Госномер может содержать только буквы и цифры";
        /// <summary>
        /// Two placeholders for the lower and upper body-number length, in the phrase "от {0} до
        /// {1}".
        /// </summary>
        public const string BodyNumberLengthError = "Номер кузова – от {0} до {1} символов";
        public const string BodyNumberFormatError = "Номер кузова может содержать только буквы, цифры или дефис";
        /// <summary>
        /// Quotes the hyphen in guillemets. BodyNumberFormatError allows hyphens in general; this
        /// message forbids one only at the end.
        /// </summary>
        public const string BodyNumberDashEndError = "Номер кузова не может заканчиваться знаком «-»";
        public const string MinLengthError = "Минимальное число символов - {0}";
        public const string MaxLengthError = "Максимальное число символов - {0}";
        public const string MaxLength2Error = "Напишите покороче";
        public const string UrlInvalidError = "Проверьте, что ссылка является корректной";
        public const string Payment = "Оплата";
        public const string PaymentNewCard = "Оплата новой картой";
        public const string MyCards = "Мои карты";
        public const string SaveCardInfoFirst = "Нажимая на кнопку, я соглашаюсь \n";
        public const string SaveCardInfoSecond = "с\u00A0запоминанием карты";
        public const string SaveCardInfoThird = " в соответствии \n";
        public const string SaveCardInfoFourth = "с\u00A0политикой обработки персональных данных.\n";
        public const string SaveCardInfoFifth = "Автосписаний не будет";
        /// <summary>
        /// Ends with a space, so PoliticInfoSecond can follow directly.
        /// </summary>
        public const string PoliticInfoFirst = "Нажимая кнопку, вы соглашаетесь ";
        public const string PoliticInfoSecond = "с политикой конфиденциальности";
        public const string ChangeBankCard = "Изменить";
        public const string BankCardNumber = "Номер карты";
        public const string PaymentOption = "Способ оплаты";
        public const string PayWithOtherCard = "Оплатить другой картой";
        public const string ValueLessErrorFormat = "Значение не может быть меньше {0}";
        /// <summary>
        /// One placeholder, then a regular space and the ruble sign, so 100 gives "Минимум
        /// пополнения 100 ₽".
        /// </summary>
        public const string BalanceLessErrorFormat = "Минимум пополнения {0} ₽";
        public const string ValueGreaterErrorFormat = "Значение не может быть больше {0}";
        public const string PriceWanted = "Желаемая цена, ₽";
        public const string FinalBuyOutPrice = "Итоговая цена выкупа, ₽";
        public const string FinalBuyOutPrice2 = "Итоговая цена выкупа";
        public const string Sum = "Итого";
        /// <summary>
        /// CallIn ends just before an interval. Mins5, Mins15, Mins30 and Hour1 are fixed choices
        /// for it, for example "Перезвонить через 15 мин".
        /// </summary>
        public const string CallIn = "Перезвонить через";
        public const string Mins5 = "5 мин";
        public const string Mins15 = "15 мин";
        public const string Mins30 = "30 мин";
        public const string Hour1 = "1 час";
        public const string OrSelectDateAndTime = "Или выбрать дату и время";
        public const string Date = "Дата";
        public const string Time = "Время";
        public const string RemindAboutMeeting = "Напомнить о встрече";
        /// <summary>
        /// Three reason values, with Reason as their heading.
        /// </summary>
        public const string SoldOut = "Продана";
        public const string BadPrice = "Не устроила цена";
        public const string BadCondition = "Плохое состояние";
        public const string Reason = "Причина";
        public const string Reminder = "Напоминание";
        /// <summary>
        /// Two placeholders: the tariff name inside guillemets and, after a comma, a second value.
        /// With "Бизнес" and "30 дней" it gives "Тариф «Бизнес», 30 дней".
        /// </summary>
        public const string PurchaseTariffFormat = "Тариф «{0}», {1}";
        public const string PurchaseDorviraBonuses = "Получить бонусы";
        public const string AttachDorviraIdTitle = "Укажите номер\u00A0профиля Авито";
        public const string AttachDorviraIdEntryTitle = "Номер профиля";
        public const string AttachDorviraIdDescription = "На него мы начислим бонусы.";
        public const string AttachDorviraIdImageHint = "Найти номер можно на\u00A0Авито\u00A0— в самом профиле или в\u00A0«Управлении профилем».";
        public const string AttachDorviraIdPrivacyStart = "Нажимая на кнопку, вы соглашаетесь на\u00A0";
        public const string AttachDorviraIdPrivacyEnd = "обработку персональных данных.";
        public const string SuccessAttachDorviraIdTitle = "Отправили бонусы 💫";
        public const string SuccessAttachDorviraIdDescription = "Они появятся в вашем кошельке в\u00A0течение\u00A03 дней";
        public const string DorviraIdLengthValidationError = "Значение должно быть больше 1000";
        public const string DorviraIdOnlyDigitValidationError = "Dorvira Id должен содержать только цифры";
        public const string CheckCardNumber = "Проверьте номер карты";
        public const string CheckExtDate = "Проверьте дату";
        public const string CheckCVC = "Проверьте CVV / CVC";
        /// <summary>
        /// Four U+2022 bullets with an ordinary space on each side, so a card's last digits can be
        /// appended directly: " •••• " + "1234" gives " •••• 1234".
        /// </summary>
        public const string BankCardsDots = " •••• ";
        public const string TakeOff = "Снять";
        public const string FromBalance2 = "с баланса";
        public const string CVV = "CVV / CVC";
        /// <summary>
        /// ExpDateTitle names the field format, and ExpDatePlaceholder shows a zero pattern with
        /// the same spaces around the slash. BankCardNumberPlaceholder shows four groups of four
        /// zeros, sixteen digits in all.
        /// </summary>
        public const string ExpDateTitle = "MM / ГГ";
        public const string ExpDatePlaceholder = "00 / 00";
        public const string BankCardNumberPlaceholder = "0000 0000 0000 0000";
        public const string RepeatPublication = "повтоная публикация";
        public const string PriceLowering = "снижение цены";
        /// <summary>
        /// These labels show a zero amount as fixed text rather than through CurrencyFormat.
        /// </summary>
        public const string PredictedPriceZero = "Авито Оценка (0 ₽)";
        public const string PredictedMarketZero = "Оценка по рынку (0 ₽)";
        public const string NoCardsYet = "Карт пока нет";
        public const string MyCardsEmptyViewDescription = "Здесь будут показываться карты, которые вы сохраните при\u00A0оплате покупок в\u00A0приложении";
        public const string AreYouSureToRemoveCards = "Уверены, что хотите удалить карты?";
        public const string AreYouSureToRemoveCard = "Уверены, что хотите удалить карту?";
        public const string PageNotAvailable = "Страница недоступна";
        public const string WriteToChat = "Написать в чат поддержки";
        public const string ActionUnavailable = "Действие недоступно";
        public const string ActionUnavailableDescription = "Вы превысили количество запросов по\u00A0объявлениям на бесплатном тарифе. Подключите платный тариф и\u00A0ограничения исчезнут";
        public const string ByClickOnPushAdvertWillOpenIn = "Выберите, куда хотите переходить по нажатию на пуш:";
        public const string NotificationsLimitDescription = "По\u00A0уведомлениям, которые ведут в\u00A0Galralio, лимитов нет. А\u00A0вот\u00A0по\u00A0пушам с\u00A0переходами на\u00A0сервисы объявлений могут срабатывать ограничения платформ.";
        public const string OnClassified = "На сервисы объявлений";
        public const string InsideApplicationGalralio = "В приложение Galralio";
        /// <summary>
        /// Placeholder with a custom date format: {0:dd.MM.yyyy} prints a two-digit day, a
        /// two-digit month and a four-digit year. In custom formats the dots are literal, so they
        /// do not change with culture. The ten minutes in the text are fixed.
        /// </summary>
        public const string DorviraPrePublishChangeDateWarningFormat = "С {0:dd.MM.yyyy} доступ к объявлениям сократится до 10 минут";
        public const string StatisticNotFound = "Статистика отсутствует";
        /// <summary>
        /// States a minimum of five listings per region as text; MinCountAveragePrice gives the
        /// same number.
        /// </summary>
        public const string StatisticNotFoundDescription = "Интересующее вас авто не\u00A0популярно на\u00A0рынке. Для\u00A0формирования статистики в\u00A0каждом регионе должно быть не\u00A0меньше 5\u00A0актуальных или\u00A0недавно снятых объявлений похожих авто";
        public const string ActualAdvert = "Актуальные объявления";
        public const string TestRequestsEnded = "Тестовые запросы закончились";
        public const string TestRequestsEndedDescription = "Чтобы продолжить пользоваться рынком, необходимо подключить тариф";
        public const string EvaluateAutoTitle = "Оценка авто в Galralio";
        public const string DorviraPrePublishNewActivation = "Новая услуга \"Авито до публикации\" активируется после завершения текущей";
        public const string EvaluateAutoDescription = "Здесь собрана статистика по всем объявлениям. Это поможет понять реальную рыночную стоимость, срок продажи, ликвидность и\u00A0др. показатели.";
        public const string TryFree = "Попробовать бесплатно";
        public const string EvaluateAuto = "Оценить авто";
        public const string SelectedForYou = "Регион авто";
        public const string SimilarAdv = "Похожие объявления";
        public const string StatisticByRegions = "Статистика по регионам";
        public const string RegionsWithMinPrice = "Регионы с мин. ценами";
        public const string RegionsWithMaxPrice = "Регионы с макс. ценами";
        public const string ConnectToTariff = "Подключить к тарифу";
        public const string CalculateTheCost = "Рассчитать стоимость";
        public const string CopyAdLink = "Скопировать ссылку на объявление";
        public const string OpenInBrowser = "Открыть в браузере";
        public const string ShareLink = "Поделиться ссылкой";
        /// <summary>
        /// U+00A0 as a constant of its own, for joining a number and its unit so they never split:
        /// "5" + SpaceUnbreakable + MileageUnit.
        /// </summary>
        public const string SpaceUnbreakable = "\u00A0";
        public const string Currency = "₽";
        public const string MileageUnit = "км";
        public const string CountType = "шт";
        public const string NoData = "нет данных";
        /// <summary>
        /// Formats for scaled prices, where the caller passes the scaled number. With 1.5 under a
        /// Russian culture, MillionRublesFormat gives "1,5 млн.р." and MillionCurrencyRublesFormat
        /// gives "1,5 млн ₽" with both spaces non-breaking.
        /// </summary>
        public const string RublesFormat = "{0} р.";
        public const string ThousandRublesFormat = "{0} т.р.";
        public const string MillionRublesFormat = "{0} млн.р.";
        public const string MillionCurrencyRublesFormat = "{0}\u00A0млн\u00A0₽";
        public const string FilePickerTypeImage = "Галерея";
        public const string FilePickerTypeFile = "Файловый менеджер";
        public const string FilePickerTypeCamera = "Камера";
        public const string Delete = "Удалить";
        public const string Save = "Сохранить";
        public const string NeverMind = "Неважно";
        public const string Yes = "Да";
        public const string Not = "Нет";
        public const string CancelIt = "Отменить";
        /// <summary>
        /// Period choices. In declaration order AdsForThreeMonths comes after AdsForHalfYear, not
        /// before it.
        /// </summary>
        public const string AdsForToday = "За сегодня";
        public const string AdsForThreeDays = "За 3 дня";
        public const string AdsForWeek = "За неделю";
        public const string AdsForMonth = "За месяц";
        public const string AdsForHalfYear = "За полгода";
        public const string AdsForThreeMonths = "За 3 месяца";
        /// <summary>
        /// ForAFewDays starts with "за". ForAFewDays2 starts with a space and a slash, so it can be
        /// appended to a price: "1500 ₽" followed by ForAFewDays2 filled with 30 gives "1500 ₽ / 30
        /// дней".
        /// </summary>
        public const string ForAFewDays = "за {0} дней";
        public const string ForAFewDays2 = " / {0} дней";
        public const string SortBy = "Сортировать по";
        /// <summary>
        /// The newest-first option is the only one whose text mentions automatic loading of new
        /// listings.
        /// </summary>
        public const string SortByTimeNew = "Времени: новее (автоматическая подгрузка объявлений)";
        public const string SortByTimeOld = "Времени: старее";
        public const string SortByPriceDesc = "Убыванию цены";
        public const string SortByPriceAsc = "Возрастанию цены";
        public const string SortByMileageMin = "Пробегу: меньше";
        public const string SortByMileageMax = "Пробегу: больше";
        public const string SortByYearNewer = "Год выпуска: новее";
        public const string SortByYearOlder = "Год выпуска: старее";
        /// <summary>
        /// Market and Imv variants of the two deviation sorts; the Imv texts refer to the forecast
        /// price.
        /// </summary>
        public const string SortByPriceDiffBelowMarket = "Отклонению: ниже рынка";
        public const string SortByPriceDiffBelowMarketImv = "Отклонению: ниже прогнозной цены";
        public const string SortByPriceDiffAboveMarket = "Отклонению: выше рынка    ";
        public const string SortByPriceDiffAboveMarketImv = "Отклонению: выше прогнозной цены";
        /// <summary>
        /// Forms of "check" for agreement with a number. A count ending in 1 (but not 11) takes the
        /// singular, one ending in 2 to 4 (but not 12 to 14) takes the paucal, and every other
        /// count takes the plural: 1 проверка, 22 проверки, 5 проверок, 11 проверок. The triples
        /// below follow the same rule.
        /// </summary>
        public const string ChecksSingular = "проверка";
        public const string ChecksPaucal = "проверки";
        public const string ChecksPlural = "проверок";
        /// <summary>
        /// For example 1 объявление, 3 объявления, 25 объявлений.
        /// </summary>
        public const string AdvertsSingular = "объявление";
        public const string AdvertsPaucal = "объявления";
        public const string AdvertsPlural = "объявлений";
        /// <summary>
        /// For example 1 фильтр, 4 фильтра, 12 фильтров.
        /// </summary>
        public const string FilterSingular = "фильтр";
        public const string FilterPaucal = "фильтра";
        public const string FilterPlural = "фильтров";
        /// <summary>
        /// Used with PasswordIsShortFormat, for example 1 знак, 2 знака, 6 знаков.
        /// </summary>
        public const string SymbolsSingular = "знак";
        public const string SymbolsPaucal = "знака";
        public const string SymbolsPlural = "знаков";
        /// <summary>
        /// For example 1 день, 3 дня, 7 дней. ConnectForFewDays, ForAFewDays and ForAFewDays2 write
        /// the plural inline instead.
        /// </summary>
        public const string DaysSingular = "день";
        public const string DaysPaucal = "дня";
        public const string DaysPlural = "дней";
        /// <summary>
        /// UpToMinutesSingular and UpToMinutesPaucal hold the same text, so counts in those two
        /// groups get the same word; only the plural differs.
        /// </summary>
        public const string UpToMinutesSingular = "минуты";
        public const string UpToMinutesPaucal = "минуты";
        public const string UpToMinutesPlural = "минут";
        /// <summary>
        /// For example 1 промокод, 2 промокода, 5 промокодов.
        /// </summary>
        public const string PromocodeSingular = "промокод";
        public const string PromocodePaucal = "промокода";
        public const string PromocodePlural = "промокодов";
        /// <summary>
        /// For example 1 поиск, 3 поиска, 10 поисков.
        /// </summary>
        public const string SearchSingular = "поиск";
        public const string SearchPaucal = "поиска";
        public const string SearchPlural = "поисков";
        /// <summary>
        /// SearchCountNewAdsPaucal and SearchCountNewAdsPlural are identical, so only counts ending
        /// in 1 (but not 11) change the phrase.
        /// </summary>
        public const string SearchCountNewAdsSingular = "новое объявление";
        public const string SearchCountNewAdsPaucal = "новых объявлений";
        public const string SearchCountNewAdsPlural = "новых объявлений";
        /// <summary>
        /// For example 1 поколение, 2 поколения, 5 поколений.
        /// </summary>
        public const string GenerationSingular = "поколение";
        public const string GenerationPaucal = "поколения";
        public const string GenerationPlural = "поколений";
        /// <summary>
        /// For example 1 город, 4 города, 20 городов.
        /// </summary>
        public const string CitySingular = "город";
        public const string CityPaucal = "города";
        public const string CityPlural = "городов";
        /// <summary>
        /// For example 1 отчет, 3 отчета, 8 отчетов.
        /// </summary>
        public const string ReportSingular = "отчет";
        public const string ReportPaucal = "отчета";
        public const string ReportPlural = "отчетов";
        /// <summary>
        /// The adjective changes with the noun: 1 сохраненный поиск, 2 сохраненных поиска, 7
        /// сохраненных поисков.
        /// </summary>
        public const string SaveSearchSingular = "сохраненный поиск";
        public const string SaveSearchPaucal = "сохраненных поиска";
        public const string SaveSearchPlural = "сохраненных поисков";
        /// <summary>
        /// Only two forms: AvailableSingular for counts that take the singular noun, and
        /// AvailablePaucalPlural for all others, as shown with FreeTariffSearchUnavailableMessage.
        /// </summary>
        public const string AvailableSingular = "доступен";
        public const string AvailablePaucalPlural = "доступно";
        public const string Selected = "Выбраны";
        public const string MoscowAndMrRegion = "Москва и МО";
        public const string EvaluateType = "Вид оценки";
        public const string GalralioEvaluate = "Оценка Galralio";
        public const string DorviraEvaluate = "Авито Оценка";
        /// <summary>
        /// Both begin with " — " so they follow an evaluation name directly: GalralioEvaluate +
        /// EvaluationDescription1 reads as the name, a dash and its definition.
        /// </summary>
        public const string EvaluationDescription1 = " — средняя цена по рынку.";
        public const string EvaluationDescription2 = " — прогнозируемая цена продажи.";
        public const string EvaluationDescription3 = "Отклонение цены автомобиля от оценки можно показывать двумя способами: в\u00A0рублях (по умолчанию) или в процентах.  ";
        public const string DorviraEvaluateDescription = "В этом диапазоне были проданы похожие автомобили за последнее время.";
        public const string DorviraEvaluateMore = "Подробнее об оценке";
        public const string NoDorviraEvaluate = "Авито оценки нет";
        public const string SelectedModelsNotAvailableOnTheTariff = "Выбранные модели недоступны по условиям подключенного тарифа";
        public const string SelectedBrandNotAvailableOnTheTariff = "Выбранная марка недоступна по условиям подлюченного тарифа";
        public const string SelectedRegionsNotAvailableOnTheTariff = "Выбранные регионы недоступны по условиям подлюченного тарифа";
        public const string NotificationsTitle = "Каналы уведомлений";
        /// <summary>
        /// EmptyNotifications breaks its sentence with \n. NotGotNotifications is the same sentence
        /// on one line, ending in a different case of the noun.
        /// </summary>
        public const string EmptyNotifications = "Вы еще не получали\nуведомлений";
        public const string NotReadMessages = "Непрочитанные уведомления";
        public const string NotGotNotifications = "Вы еще не получали уведомления";
        public const string LetsChatUs = "Напишите нам, и мы обязательно вам ответим";
        public const string EnterYourHostsOrTapToSelect = "Введите адрес хоста или нажмите на один из указанных:";
        public const string UpdateApp = "Обновите приложение";
        public const string Update = "Обновить";
        public const string AdjustIdCopied = "AdjustId скопирован";
        public const string AdvertisingIdCopied = "Advertising ID скопирован";
        public const string DeviceIdCopied = "Device ID скопирован";
        public const string InstallationIdCopied = "Installation ID скопирован";
        public const string CallAndWaitForReset = "Позвоните и\u00A0дождитесь сброса";
        public const string ItIsFreeAndTakes8Seconds = "Это бесплатно и займет секунд 8.";
        public const string CallFromNumber = "Звонка\u00A0ждем с номера";
        public const string Call = "Позвонить";
        public const string Message = "Написать";
        public const string ContactDorviraChat = "Написать в Чат";
        public const string UnexpectedErrorCallSupport = "Возникла непредвиденная ошибка, обратитесь в службу поддержки";
        public const string PressOneMore = "Нажмите еще раз для выхода";
        /// <summary>
        /// Compact count badges. BadgeUpTo10ThousandFormat with 1 and 5 gives "1,5K",
        /// BadgeUpTo10Thousand2ZeroFormat with 3 gives "3K", and BadgeUpTo100ThousandFormat with 4
        /// and 2 gives "42K". Splitting the number into these digits is up to the caller.
        /// </summary>
        public const string BadgeUpTo10Thousand2ZeroFormat = "{0}K";
        public const string BadgeUpTo10ThousandFormat = "{0},{1}K";
        public const string BadgeUpTo100ThousandFormat = "{0}{1}K";
        /// <summary>
        /// Same text as AdditionalToTariff.
        /// </summary>
        public const string SubscriptionsTab = "Услуги";
        public const string AutotekaTab = "Баланс Автотеки";
        public const string LoadCarFrontPhoto = "Добавьте фотографии автомобиля";
        public const string Download = "Загрузить";
        public const string DealDetails = "Детали сделки";
        public const string AnalyticsWillBeMoreAccurate = "С ценой выкупа аналитика будет точнее";
        public const string CelebrateSales = "Отмечайте продажи — так оборот и\u00A0прибыль всегда будут актуальны";
        public const string BuyPrice = "Цена покупки";
        public const string RansomPrice = "Цена выкупа";
        public const string EstimatedSellingPrice = "Предполагаемая цена продажи";
        public const string DocumentsAndFiles = "Документы";
        /// <summary>
        /// Same middle-dot counter pattern as PhotosInspectionEvaluatePageTitleFormat.
        /// </summary>
        public const string DocumentsAndFilesFormat = "Документы · {0}";
        public const string DocumentsAndFilesEmpty = "Например, договор, листы осмотра или полис. Пусть они всегда будут под рукой";
        public const string DocumentsAndFilesError = "Не загрузилось, попробуйте снова";
        public const string PhotosInspectionEvaluatePageEmpty = "Например, фото салона или повреждений. Так вы зафиксируете важные детали.";
        public const string AboutSeller = "О продавце";
        public const string AboutBuyer = "О покупателе";
        public const string BuyDate = "Дата выкупа";
        /// <summary>
        /// SellerName and SellerPhone hold the same texts as Name and Phone.
        /// </summary>
        public const string SellerName = "Имя";
        public const string SellerPhone = "Телефон";
        public const string MyCarNotesPlaceholder = "Напишите всё, о чем важно не забывать. Например, какое состояние машины и как много было ремонтов.";
        /// <summary>
        /// Same text as Editing.
        /// </summary>
        public const string MyCarEditingTitle = "Редактирование";
        public const string MarkAsSold = "Отметить проданным";
        public const string RemoveVehicle = "Удалить автомобиль";
        public const string AddCar = "Добавить автомобиль";
        /// <summary>
        /// FromFavorites is capitalised; FromFavorites2 is lowercase so it can continue a phrase.
        /// </summary>
        public const string FromFavorites = "Из избранного";
        public const string FromFavorites2 = "из избранного";
        public const string SelectCarFromFavorites = "Авто, которые вы сохраняли";
        public const string SelectCar = "Выберите авто";
        public const string FromReports = "Из отчетов";
        public const string FromAutotekaReports = "из отчётов Автотеки";
        public const string AddFromReports = "Авто, для которых вы покупали отчёты";
        public const string ChooseHowAddCar = "Выберите, как добавить автомобиль";
        public const string Manually = "Вручную";
        public const string ManuallyAddingCar = "Ручное добавление авто";
        public const string ManuallyAddingCarDesc = "Выберите марку, модель и\u00A0поколение из\u00A0списка";
        public const string FastAddition = "Нужно будет ввести данные";
        /// <summary>
        /// ByLink2 holds the same text as ByCheckLink.
        /// </summary>
        public const string ByLink = "Из сервиса объявлений";
        public const string ByLink2 = "По ссылке";
        public const string DorviraAutoRuDrom = "Укажите ссылку, например, на Авито, Авто.ру или Дром";
        public const string DorviraAutoRuDrom2 = "Из сервисов объявлений: Авито, Авто.ру, Дром и другие";
        /// <summary>
        /// The counts are fixed in the text, and the verbs agree with them: plural "Подключены"
        /// with 2, singular "Подключена" with 1.
        /// </summary>
        public const string IncludedTwoOptions = "Подключены 2 опции";
        public const string IncludedOneOption = "Подключена 1 опция";
        public const string RegionChangingDescription = "Можно изменить регион 1 раз в сутки";
        public const string AddItem = "Добавить запись";
        public const string TitleItem = "Заголовок";
        public const string ButtonText = "Текст кнопки";
        public const string BuyAccess = "Доступность покупки";
        public const string NameItem = "Название";
        public const string CountItem = "Количество";
        public const string Chips = "Переключатель";
        public const string BuyItem = "Покупка";
        public const string ForOne = "за один";
        public const string ReportCard = "Карточка отчета";
        public const string TariffCard = "Карточка тарифа";
        public const string AuctionTariff = "Аукцион + тариф";
        public const string PaymentCard = "Карточка типа оплаты";
        public const string NotFoundDorviraApp = "Не нашли у вас приложение Авито";
        public const string NeedInstallDorviraApp = "Чтобы написать в чат продавцу, нужно скачать приложение Авито";
        public const string DownloadApp = "Скачать приложение";
        public const string TariffTitle = "Тарифы для быстрого выкупа авто";
        public const string TariffDescription = "Позволят сэкономить время и деньги на\u00A0поиске, проверке и\u00A0оценке машины.";
        public const string TariffButtonText = "А подробнее";
        public const string YourTariff = "Ваш тариф";
        public const string HomePageTariff = "Тариф на главной";
        public const string AddedToYourCars = "Сохранили в разделе «Мои авто»";
        public const string SellDate = "Дата продажи";
        public const string SellPrice = "Цена продажи";
        public const string ActualSellingPrice = "Реальная цена продажи";
        public const string MyCarSaleDataTip = "Укажите цену продажи чтобы рассчиталась прибыль";
        public const string MyCars = "Мои авто";
        public const string WhatCanMyCarsDo = "Что умеют «Мои авто»";
        public const string InCirculation = "В обороте";
        public const string StartedOn = "Период, с";
        public const string EndedOn = "по";
        public const string Revenue = "Прибыль";
        public const string ExpectedProfit = "Ожидаемая прибыль";
        public const string TotalCost = "Траты на автомобили";
        /// <summary>
        /// Both end with " · ", so a count appended directly gives "В продаже · 4".
        /// </summary>
        public const string MyCarsOnSell = "В продаже · ";
        public const string MyCarsSold = "Продано · ";
        public const string MyCarsEmptyCarsTitle = "Пока аналитики нет";
        public const string MyCarsEmptyCarsText = "Добавьте первый автомобиль, чтобы мы показали вашу прибыль, расходы и деньги в обороте";
        public const string MyCarsAllCarsAreSoldTitle = "Все автомобили проданы";
        public const string MyCarsAllCarsAreSoldText = "Кажется, пора пополнить склад — посмотрите, что нового появилось в\u00A0поиске.";
        public const string MyCarsAllCarsAreSoldAction = "Искать авто";
        public const string BuyoutPrice = "Цена выкупа:";
        /// <summary>
        /// Lowercase and ending with a colon; an amount goes after them, preceded by a space.
        /// </summary>
        public const string MyCarProfitIncome = "прибыль:";
        public const string MyCarLossIncome = "убыток:";
        public const string Sold = "Продано";
        public const string AboutCar = "Об автомобиле";
        public const string MyCarsTip = "Если вы\u00A0купили или продали машину, добавьте её в\u00A0раздел «Мои авто»\u00A0— там можно проследить, сколько вы\u00A0заработали и потратили.";
        public const string How = "Это как?";
        public const string FrozenFundsTip = "Учитываются цены выкупа авто в продаже и расходы на них";
        public const string PriceDownNotificationTip = "Оставьте поле пустым, если хотите получать уведомление о любом снижении цены";
        public const string Exist = "Есть";
        /// <summary>
        /// Legend lines for the price arrows, which are the glyphs in ArrowUp and ArrowDown.
        /// </summary>
        public const string PriceNotChanged = "Нет стрелки — цена не\u00A0менялась";
        public const string PriceDown = "Стрелка вниз\u00A0— цена снизилась";
        public const string PriceUp = "Стрелка вверх\u00A0— цена повысилась";
        public const string TrialText3 = "бный";
        public const string TrialText4 = "тариф подключен";
        public const string TrialText5 = "Уже можно проверять новые объявления, тестировать фильтры и смотреть отчеты авто из\u00A0избранного. ";
        public const string TrialText6 = "Поехали!";
        public const string AdvNotAvailablePopupTitle = "Сейчас вы\u00A0не\u00A0сможете перейти по\u00A0объявлению";
        /// <summary>
        /// Begins with "\n\n" and a dashed list. AdvNotAvailablePopupDescription ends with a colon,
        /// so appending this to it puts the list after a blank line.
        /// </summary>
        public const string TariffPopupDescriptionList4 = "\n\n- Моментальная выдача объявлений\n- Мини-отчеты Автотеки\n- Телеграм-бот, который отслеживает новые предложения\n- Безлимитный доступ к контактам продавцов";
        public const string AdvNotAvailablePopupDescription = "Это ограничение бесплатной версии. Подключите любой тариф, чтобы получить бесконечное количество переходов.\n\nВот что есть в тарифах:";
        public const string EndTomorrow = "закончится завтра";
        public const string PostponedSetService = "Настройте услугу";
        public const string PostponedSetServiceDescription = "По умолчанию она работает в одном регионе.";
        public const string PostponedDays = "На сколько дней";
        public const string PostponedDaysDescription = "Должно быть не больше, чем дней тарифа.";
        public const string PostponedRegion = "В каком регионе";
        public const string PostponedRegionChange = "Менять регион раз в сутки";
        public const string PostponedRegionChangeDescription = "Так вы\u00A0сможете искать авто где угодно. Цена услуги зависит от\u00A0текущего региона";
        public const string PostponedTariffDescription = "Без него не\u00A0получится подключить «Авито до\u00A0публикации». ";
        /// <summary>
        /// AddFor ends just before a price. WithRegionChengin and WithoutRegionChengin are
        /// lowercase tails for the two region options.
        /// </summary>
        public const string AddFor = "Добавить за";
        public const string WithRegionChengin = "со сменой региона";
        public const string WithoutRegionChengin = "без смены региона";
        public const string DemoInfo = "После окончания пробного периода, остаток пакетов с\u00A0отчётами будет находиться на\u00A0странице выбора отчёта";
        public const string FirstProlongTitle = "Сначала продлите тариф";
        public const string FirstProlongDescription = "Без этого не\u00A0получится подключить «Авито до\u00A0публикации». Услуга работает в\u00A0любых платных тарифах на\u00A030\u00A0или 90\u00A0дней.";
        public const string ProTariffEnd = "Тариф ПРО закончился";
        public const string OneDayNotWorkingTitle = "Услуга не\u00A0работает на\u00A0однодневном тарифе";
        public const string OneDayNotWorkingDescription = "Чтобы подключить «Авито до\u00A0публикации», выберите тариф на\u00A030\u00A0или\u00A090\u00A0дней. ";
        public const string AddMail = "Добавьте почту";
        public const string AddMailDescription = "Чтобы подключить уведомления необходимо привязать почту";
        public const string LinkMail = "Привязать почту";
        public const string Reboot = "Перезагрузить";
        public const string SomethingWentWrong = "Что-то пошло не так";
        public const string CheckYourInternetConnection = "Проверьте подключение к интернету или попробуйте перезагрузить приложение";
        public const string FailedRefreshPageTitle = "Не получилось обновить страницу";
        public const string FailedRefreshPageDescription = "Возможно, случился сбой или потерялся интернет. Попробуйте перезагрузить приложение или заглянуть позже";
        public const string NetworkProblems = "Проблемы с сетью";
        public const string WheelHeader1 = "Выиграйте скидку на\u00A0следующую покупку «Авито\u00A0до\u00A0публикации»";
        public const string WheelHasAlreadyBeenSpun = "Уже крутили: колесо доступно только раз";
        public const string SpendingCategories = "Категории трат";
        public const string Spending = "Траты";
        public const string HowMuchSpent = "Сумма, ₽";
        public const string AddExpense = "Добавить трату";
        public const string MoveToAnotherCategory = "Переместить в другую категорию";
        public const string ChangeExpense = "Укажите новую сумму";
        public const string Move = "Переместить";
        public const string TechCharacteristics = "Тех. Характеристики";
        public const string SentItTo = "Отправили его на ";
        public const string ChangeNumber = "Изменить номер";
        public const string GetNewCode = "Получить новый код";
        public const string CallAgain = "Позвонить еще раз";
        public const string WeWillAskYouToConfirmIt = "Мы попросим подтвердить его.";
        public const string LogInOnAnOutgoingCall = "Войти по звонку";
        public const string CallIsFree = "Бесплатно";
        public const string TryDifferentLoginMethodTitle = "Попробуйте другой способ входа";
        /// <summary>
        /// Ends with "Если номер ", and TryDifferentLoginMethodDescription2 starts with "
        /// правильный". A phone number placed between the two completes the second paragraph, which
        /// follows the "\n\n".
        /// </summary>
        public const string TryDifferentLoginMethodDescription = "Как правило, код приходит в течение 30\u00A0секунд, но иногда бывают проблемы со\u00A0связью.\n\nЕсли номер ";
        public const string TryDifferentLoginMethodDescription2 = " правильный, но кода еще нет, можно войти по исходящему звонку.";
        public const string WriteToSupportChat = "Написать в поддержку";
        public const string ItIsImpossibleToLogInTitle = "Не получается войти по звонку";
        public const string ItIsImpossibleToLogInDescription = "Возможно, проблемы со\u00A0связью или в\u00A0вашем номере телефона ошибка.\n\nЕсли номер в\u00A0порядке, напишите в\u00A0поддержку\u00A0— поможем со\u00A0всем разобраться.";
        /// <summary>
        /// One placeholder after the preposition "В". The region name passed in must already be in
        /// the prepositional case, so "Москве" gives "В Москве".
        /// </summary>
        public const string RegionPrepositional = "В {0}";
        /// <summary>
        /// Two placeholders: an amount and a category name, the second inside guillemets.
        /// </summary>
        public const string ExpenseAddedToCategoryMessageFormat = "Трата в {0} добавлена в категорию «{1}»";
        /// <summary>
        /// One placeholder for the amount before the dash; the category name goes inside the
        /// guillemets.
        /// </summary>
        public const string ExpenseMovedToCategoryMessageFormat = "{0} —\u00A0 трата перемещена в категорию «{1}»";
        public const string ExpenseRemovedMessageFormat = "{0} — трата удалена";
        public const string MinCountAveragePrice = "Для расчета средней цены в регионе должно быть не менее 5 актуальных или недавно снятых объявлений похожих авто";
        public const string Edit = "Редактировать";
        public const string SaveChanges = "Сохранить изменения";
        public const string HelpBlockTitle = "Поможем подобрать тариф";
        public const string HelpBlockText = "Именно тот, что подойдёт под ваши запросы. Оставьте номер\u00A0— и мы вам позвоним";
        public const string PopupHelpBlockTitle2 = "Попробуйте тариф Бизнес, пока мы\u00A0набираем ваш\u00A0номер";
        public const string PopupHelpBlockTitle3 = "Скоро позвоним 🙌";
        public const string PopupHelpBlockTitle4 = "Вы уже оставили заявку";
        public const string PopupHelpBlockText2 = "Первые 15 минут — бесплатно. Этого хватит, чтобы выбрать хорошее авто, проверенное по Автотеке.";
        public const string PopupHelpBlockText3 = "А\u00A0пока можно посмотреть вебинары от\u00A0экспертов\u00A0— там есть чему поучиться";
        public const string PopupHelpBlockText4 = "Если мы\u00A0еще не\u00A0позвонили или у вас остались вопросы, напишите нашей поддержке\u00A0— поможем разобраться.";
        public const string WaitingCall = "Жду звонка";
        public const string WhatAboutTariff = "Что за тариф";
        public const string GoToLearning = "Перейти к обучению";
        public const string LeaveAnotherRequest = "Оставить еще заявку";
        public const string WriteSupport = "Написать в поддержку";
        public const string Try = "Попробовать";
        public const string HowIsGalralioForYou = "Как вам Galralio?";
        public const string EvaluateApplicationText = "Оцените вашу работу с приложением. Это поможет нам сделать его лучше.";
        public const string TellWhatYouLike = "Расскажите, что особенно нравится, а\u00A0что\u00A0— не\u00A0очень";
        public const string ThankYouForSharing = "Спасибо, что\u00A0поделились";
        public const string SoWeKnowWhatToDo = "Так мы будем знать, над чем стоит поработать в первую очередь.";
        public const string ShareYourOpinion2 = "Поделитесь мнением с другими";
        public const string AndroidFeedbackMessage = "Оставьте отзыв в\u00A0магазине приложений\u00A0— что хорошего в\u00A0Galralio и\u00A0как приложение вам помогает.";
        /// <summary>
        /// Android and iOS versions of the review prompt; the iOS text names the platform's store
        /// inline.
        /// </summary>
        public const string IosFeedbackMessage = "Расскажите в App Store, что хорошего в\u00A0Galralio и как приложение вам помогает.";
        public const string ToTheAppStore = "В магазин приложений";
        public const string LeaveFeedback = "Оставить отзыв";
        public const string CantSendFeedback = "Не получилось отправить отзыв";
        public const string CantSendFeedbackMessage = "Возможно, случился какой-то сбой. Отправьте отзыв еще раз или загляните позже.";
        public const string TryAgain = "Попробовать еще";
        public const string TryAgain2 = "Попробовать снова";
        public const string AdvertsInList = "Объявления в ленте";
        public const string Small = "Маленькие";
        public const string Big = "Большие";
        /// <summary>
        /// Fixed per-page counts for the two card sizes. They are text only, not values code reads
        /// from here.
        /// </summary>
        public const string SmallAdvertDescription = "до 6 авто на странице";
        public const string BigAdvertDescription = "до 2 авто на странице";
        public const string SearchSettings = "Настройки поиска";
        public const string AutotekaLegendTextSample = "Mer...";
        public const string AutotekaLegendSamplePrice = "472\u00A0₽";
        public const string AutotekaLegendPriceUp = "+\u00A045\u00A00000";
        public const string AutotekaLegendPriceDown = "-\u00A045\u00A0000";
        public const string AutotekaGreenDescription = "У\u00A0авто зелёная предпроверка";
        public const string AutotekaOrangeDescription = "Найдены некритичные данные по\u00A0авто";
        public const string AutotekaRedDescription = "Найдены критичные данные по\u00A0авто";
        public const string AutotekaGrayDescription = "Некоторые данные об\u00A0авто отсутствуют";
        public const string AutotekaLoadingDescription = "Данные Автотеки ещё\u00A0не\u00A0загрузились";
        public const string AutotekaLockedDescription = "Недоступное предпроверенное объявление в\u00A0бесплатном тарифе";
        public const string AdvertSmallPriceDescription = "Цена в компактных карточках";
        public const string AdvertBigPriceDescription = "Цена в больших карточках";
        public const string AdvertPriceWithoutArrowDescription = "Без стрелки: цена в объявлении не\u00A0изменялась";
        public const string AdvertPriceArrowDownDescription = "Стрелка вниз: продавец понизил цену в\u00A0объявлении";
        public const string AdvertPriceArrowUpDescription = "Стрелка вверх: продавец повысил цену в объявлении";
        public const string AdvertPriceGreenDescription = "Зеленая плашка: продавец понизил цену в\u00A0объявлении";
        public const string AdvertPriceGrayDescription = "Серая плашка: продавец повысил цену в объявлении";
        public const string AdvertColorGreenDescription = "Зеленый цвет: в ленте поиска появилось новое объявление или объявление, у\u00A0которого изменили цену ";
        public const string AdvertColorRedDescription = "Красный цвет: объявление снято с\u00A0публикации";
        public const string NoWayWithoutReview = "Без оценки никак";
        /// <summary>
        /// Two placeholders for the start and end of a period, separated by an em dash.
        /// </summary>
        public const string CompareWithPeriod = "Сравниваем с периодом {0} — {1}";
        public const string SellCarWarning = "Данные появятся, как только продадите автомобиль";
        public const string Auto = "авто";
        /// <summary>
        /// AnalyticsFor and CompareWith each take one period label. CompareWith ends with the
        /// preposition "с", which needs an instrumental form such as one from
        /// MonthsInInstrumentalCase: "Сравниваем с январем".
        /// </summary>
        public const string AnalyticsFor = "Аналитика за {0}";
        public const string CompareWith = "Сравниваем с {0}";
        public const string Analytics = "Аналитика";
        public const string StatisticsByMonth = "Статистика по месяцам";
        public const string RemoveCar = "Точно хотите удалить автомобиль?";
        public const string RemoveCarMessage = "Тогда\u00A0все\u00A0данные о\u00A0нем\u00A0тоже\u00A0сотрутся. И\u00A0их\u00A0придётся заполнить ещё\u00A0раз, если\u00A0решите вновь добавить этот\u00A0автомобиль.";
        public const string NoNeedDelete = "Нет, не нужно";
        public const string YesNeedDelete = "Да, удаляем";
        public const string WantDeleteDocument = "Вы уверены что хотите удалить документ?";
        public const string WantDeletePhoto = "Вы уверены что хотите удалить фотографию?";
        public const string Rename = "Переименовать";
        public const string NewName = "Новое название";
        public const string FieldIsRequired = "Это поле обязательное";
        public const string DocumentRenamed = "Документ переименован";
        public const string SelectionFormat = "Выберите {0}";
        public const string CouldNotConnectTariff = "Не подключился тариф";
        public const string ConnectTariffCheckRequestSent = "Отправлен запрос на\u00A0проверку платежа. После подтверждения, тариф подключится.";
        public const string ConnectTariffCheckRequestNotSent = "Не обнаружены платежи связаные с данным устройством.";
        public const string WhatIsExpectedProfit = "Что такое ожидаемая прибыль";
        public const string WhatIsExpectedProfitMessage = "Это то, сколько вы в теории заработаете на продаже автомобиля. Чтобы прибыль посчиталась, укажите, сколько отдали за\u00A0авто и за сколько хотите его продать.";
        public const string FillTransactionInformation = "Заполните информацию о сделке";
        public const string FailedToUploadPhotoTryAgain = "Не получилось загрузить фото. Попробуйте ещё раз";
        /// <summary>
        /// NofTotal with 3 and 10 gives "3 из 10"; UploadProgressFormat with 200 and 500 gives "200
        /// Kb / 500 Kb".
        /// </summary>
        public const string NofTotal = "{0} из {1}";
        public const string UploadProgressFormat = "{0} Kb / {1} Kb";
        public const string DataIsNotTransmitted = "Мы следим за сохранностью ваших данных и не передаем их посторонним";
        public const string DataIsNotTransmitted2 = "Мы следим за сохранностью ваших данных и\u00A0не\u00A0передаем\u00A0их\u00A0посторонним";
        public const string AddToMyCars = "Добавление в Мои авто";
        public const string PaymentAccessDescription = "Получите доступ к поиску, фильтрам, объявлениям\u00A0и\u00A0контактам, чтобы находить и\u00A0выкупать ликвидные авто. ";
        public const string PaymentAccessMore = "Выбрать другой тариф";
        public const string FeaturesTitle = "Что будет доступно";
        public const string FeaturesDescription = "Объявления с Авито, Юлы, Дрома\nи\u00A0Авто.ру, но новые — с\u00A0задержкой\nв\u00A03\u00A0часа.";
        public const string NotFeaturesTitle = "А если не подключать";
        public const string NotFeaturesDescription = "Без тарифа будет доступна вкладка «Сервисы».";
        public const string InTariffsTitle = "Больше в других тарифах";
        public const string InTariffsDescription = "Уведомления, моментальная выдача, предпроверка\u00A0Автотеки и многое другое.";
        public const string Feature1Title = "Поиск и фильтры";
        public const string Feature1Description = "Фильтры помогут найти нужные авто: без\u00A0ДТП,\u00A0от частников, не\u00A0в залоге или\u00A0с\u00A0одним владельцем по ПТС. ";
        public const string Feature2Title = "Информация из объявлений";
        public const string Feature2Description = "Всё, что указал продавец авто: от\u00A0характеристик до фотографий.";
        public const string Feature3Title = "История цены";
        public const string Feature3Description = "Покажем, как менялась цена авто. ";
        public const string Feature4Title = "Дубликаты";
        public const string Feature4Description = "Подсветим, на каких ещё площадках продавец\u00A0разметил это же авто.";
        /// <summary>
        /// The five free contacts per day are fixed text.
        /// </summary>
        public const string Feature5Title = "5 бесплатных контактов в день";
        public const string Feature5Description = "Чтобы перейти на объявление или\u00A0сразу позвонить\u00A0продавцу. ";
        public const string NotFeature1Title = "Доступ к вкладке «Сервисы»";
        public const string NotFeature2Title = "Поиск и фильтры";
        public const string NotFeature3Title = "Объявления с Авито, Юлы, Дрома\nи\u00A0Авто.ру";
        public const string NotFeature4Title = "Контакты и переходы на объявления";
        public const string GoToPay = "Перейти к оплате";
        public const string Price = "Цена";
        /// <summary>
        /// Thousand ends with a dot and Million does not, matching the abbreviations in the count
        /// formats above.
        /// </summary>
        public const string Thousand = "тыс.";
        public const string Million = "млн";
        public const string Goals = "Цели";
        public const string MyGoals = "Мои цели";
        public const string HowDoesThisWork = "Как это работает";
        /// <summary>
        /// SellCarsFormat and MakeMoneyFormat take one number. The Left… formats take a number and
        /// its word, so LeftSellCarsFormat with 3 and Auto gives "Осталось продать еще 3 авто".
        /// </summary>
        public const string SellCarsFormat = "Продать {0} авто";
        public const string MakeMoneyFormat = "Заработать {0} ₽";
        public const string LeftSellCarsFormat = "Осталось продать еще {0} {1}";
        public const string LeftMakeMoneyFormat = "Осталось заработать ещё {0} {1}";
        public const string GoalsInWork = "Цели в работе";
        public const string ClosedGoals = "Закрытые";
        public const string AddAnotherGoal = "Добавить другую цель";
        public const string AddGoal = "Добавьте цель";
        public const string WarningMaxGoals = "Максимум две цели. Чтобы поставить новую, выполните или удалите текущую";
        public const string WarningMaxGoals2 = "Максимум две цели: по одной каждого вида";
        public const string EmptyStateOfArchiveGoalsTitle = "Закрытых целей пока нет";
        public const string EmptyStateOfActiveGoalsTitle = "Целей пока нет";
        public const string EmptyStateOfArchiveGoalsMessage = "Но это только пока. Как только достигнете, что запланировали, они\u00A0сразу тут появятся.";
        public const string EmptyStateOfActiveGoalsMessage = "Ставьте цели по продажам авто, чтобы отслеживать прогресс и\u00A0достигать большего.";
        public const string SetGoal = "Поставить цель";
        public const string CreatingGoal = "Создание цели";
        public const string SelectGoalType = "Выберите тип цели";
        public const string GoalInRubles = "Цель в рублях";
        public const string GoalInRublesExample = "Например, заработать 1\u00A0млн\u00A0₽ за\u00A0неделю";
        public const string GoalInRublesMessage = "Укажите, сколько хотели бы заработать, и\u00A0выберите дату. А дальше мы посчитаем сами: данные возьмём из\u00A0ваших продаж в\u00A0«Мои авто». ";
        public const string GoalInRublesHowMany = "Сколько хотите заработать";
        public const string GoalInRublesError = "Укажите, сколько хотите заработать";
        public const string GoalInRublesDateError = "Выберите дату, к которой хотите достичь цели";
        public const string GoalUntilWhatDate = "До какого числа";
        public const string GoalSalesVolume = "Цель по объёму продаж";
        public const string GoalSalesVolumeExample = "Например, продать 15\u00A0авто за месяц";
        public const string GoalSalesVolumeMessage = "Укажите, сколько авто хотите продать, и\u00A0выберите дату. А дальше мы посчитаем сами: данные возьмём из\u00A0ваших продаж в\u00A0«Мои авто». ";
        public const string GoalSalesVolumeHowMany = " Количество авто";
        public const string GoalSalesVolumeError = "Укажите, сколько авто хотите продать";
        public const string GoalSalesVolumeDateError = "Выберите дату, к которой хотите достичь цели";
        public const string RecommendationsForYou = "Рекомендации для вас";
        public const string FailedToSetGoalTitle = "Не получилось поставить цель";
        public const string PleaseTryAgainOrComeBackLater = "Попробуйте ещё раз или\u00A0загляните позже.";
        /// <summary>
        /// One placeholder that must include its unit: "3 дня", built from a count and DaysPaucal,
        /// gives "3 дня назад".
        /// </summary>
        public const string NumberOfDaysAgoFormat = "{0} назад";
        public const string PriceLowerThanExpectation = "Цена ниже прогноза";
        public const string DorviraAuction = "Авито Аукцион";
        public const string PushSettingsChangedTheAppWillBeRestarted = "Перезапустите приложение для активации пуш-уведомлений";
        public const string Excluded = "Исключены:";
        public const string ToSearching = "К поиску";
        public const string SetGoalsAndTrackProgress = "Ставьте цели и отслеживайте прогресс";
        /// <summary>
        /// Three placeholders separated by spaces after "Осталось".
        /// </summary>
        public const string RemainingEarningsUntilDeadlineFormat = "Осталось {0} {1} {2}";
        /// <summary>
        /// Both variants take two values separated by a space, such as a number and its noun.
        /// </summary>
        public const string DeadlineHasExpiredFormat = "Срок истёк. Не хватило {0} {1}";
        public const string DeadlineHasExpiredFormat2 = "Срок истёк. Осталось ещё {0} {1}";
        public const string ExtendTermGoal = "Продлить срок";
        public const string ChangeGoal = "Изменить цель";
        public const string ChangeGoalTitle = "Изменение цели";
        public const string GoalUpdated = "Цель обновлена";
        public const string AreYouSureYouWantToDelete = "Точно хотите удалить?";
        public const string GoalCannotBeRestored = "Цель нельзя будет восстановить, только поставить заново.";
        public const string YesDelete = "Да, удалить";
        public const string NotDelete = "Нет, оставить";
        public const string FailedToDeleteGoal = "Не получилось удалить цель";
        public const string UpdateGoal = "Обновить цель";
        public const string FailedToUpdateGoal = "Не получилось обновить цель";
        public const string ForOneWeek = "На 1 неделю";
        public const string ForOneMonth = "На 1 месяц";
        public const string SelectAnotherTerm = "Выбрать другой срок";
        /// <summary>
        /// One placeholder that includes its unit, for example "5 дней" built with DaysPlural.
        /// </summary>
        public const string CompletedInDaysFormat = "Достигли цели за {0}";
        public const string SetNewGoal = "Поставить новую цель";
        public const string CreateGoalStepOneOfTwo = "Шаг 1 из 2";
        public const string CreateGoalStepTwoOfTwo = "Шаг 2 из 2";
        public const string YouCanSetAnotherGoal = "Можно поставить ещё одну";
        public const string TwoGoalsInWork = "В работе две из двух";
        public const string YouCanSetTwoGoals = "Можно поставить две";
        public const string AddNewSalesGoal = "Добавить цель по\u00A0новым продажам?";
        public const string AddNewSalesGoalMessage = "Запланируйте, сколько хотите заработать, какое количество авто продать и за какой срок. А мы поможем отследить прогресс.";
        public const string TheyOftenChoose = "Часто выбирают";
        public const string BaseTariffTitleFormat = "Тариф «Базовый»: {0}\u00A0₽ за\u00A0{1}\u00A0дней";
        public const string BaseTariffBuyFormat = "Подключить за {0} ₽ на {1} дней";
        public const string TariffGalralio = "Тариф Galralio";
        public const string TariffPeriod = "Срок действия тарифа";
        /// <summary>
        /// One number followed directly by "%" with no space, so 20 gives "выгода до 20%".
        /// </summary>
        public const string BenefitUpTo = "выгода до {0}%";
        public const string LoadingFavorites = "Загружаем избранные объявления";
        /// <summary>
        /// Two placeholders, separated by a space, after "Активен до".
        /// </summary>
        public const string ActiveApTo = "Активен до {0} {1}";
        public const string UpsaleTitle1 = "Предпроверка и\u00A0фильтры от\u00A0Автотеки в\u00A0тарифе «Бизнес»";
        public const string UpsaleTitle2 = "20\u00A0сохранённых поисков в\u00A0тарифе «Комфорт»";
        public const string UpsaleTitle3 = "Предпроверка от\u00A0Автотеки доступна в\u00A0тарифе «Бизнес»";
        public const string UpsaleDescription1 = "Помогут отсеять проблемные авто, например: с\u00A0крупными ДТП, в\u00A0залоге или\u00A0после работы в\u00A0такси";
        public const string UpsaleDescription2 = "Не\u00A0придётся настраивать фильтры вручную каждый\u00A0раз";
        public const string UpsaleDescription3 = "Покажет ДТП, скрутку пробега, работу в\u00A0такси, ограничения и\u00A0многое другое";
        public const string UpsaleButtonText = "Сменить тариф за\u00A0{0}";
        public const string UpsaleInfoTitle = "Доплатите, чтобы\u00A0повысить тариф";
        public const string UpsaleInfoDescription = "Остаток по\u00A0текущему тарифу пойдёт \nв\u00A0счёт оплаты нового";
        public const string BuyTariffButton = "Купить тариф";
        public const string RestorePayments = "Восстановить покупки";
        /// <summary>
        /// The tariff descriptions state the saved-search limits of 7 and 20 as text, as do
        /// FreeTariffSearchSavePopupMessage and UpsaleTitle2.
        /// </summary>
        public const string TariffStartDescription = "7 сохранённых поисков";
        public const string TariffComfortDescription = "20 сохранённых поисков и\u00A0отчёты Автотеки";
        public const string TariffBusinessDescription = "20 сохранённых поисков, больше отчётов Автотеки и\u00A0предпроверенная лента";
        public const string ChooseTariffTitle = "Выберите тариф";
        public const string ChooseTariffDescription = "Начнёт действовать после окончания текущего.";
        public const string SpendingDescription = "Добавьте первую, чтобы начать учёт";
        public const string SpendPrice = "Сколько потратили";
        public const string SpendReason = "На что потратили";
        public const string WriteAmount = "Укажите сумму";
        public const string SumSpendingOnThisCar = "Итого на этот автомобиль";
        public const string SpendSum = "Сумма";
        public const string WashingExample = "Например, мойка или бензин";
        public const string ChangeSum = "Изменить сумму";
        public const string ChooseAnotherCategory = "Выберите, куда переместить";
        public const string ExpensesEmptyState = "Пока не вносили траты";
        public const string SumChanged = "Сумма изменена";
        public const string Minus = "-";
        public const string MarkRansom = "Отметить выкуп";
        public const string InMyCars = "В мои авто";
        public const string Decoration = "Оформление";
        public const string Theme = "Тема";
        /// <summary>
        /// System, Light and Dark are the three choices under Theme.
        /// </summary>
        public const string System = "Как в системе";
        public const string Light = "Светлая";
        public const string Dark = "Тёмная";
        public const string ChooseRegion = "Выберите регион";
        public const string ChooseRegionDescription = "От него зависит цена";
        public const string AddTariff = "Добавьте тариф";
        public const string AddTariffDescription = "Услуга работает только с ним";
        public const string TariffAlmostEnd = "Тариф заканчивается";
        public const string TariffAlmostEndDescription = "«Авито до публикации» работает только с\u00A0тарифом\u00A0— продлите его, чтобы не\u00A0потерять {0}\u00A0дней услуги";
        public const string ChangeRegionTitle = "Возможность менять регион";
        public const string ChangeRegionDescription = "Сможете переключаться между регионами сколько захотите, без\u00A0ограничений.";
        public const string InfoBannerTitleOne = "Выкупали авто из\u00A0этого списка?";
        public const string InfoBannerTitleTwo = "Окей. Как\u00A0выкупите, добавляйте в\u00A0«Мои\u00A0авто» — там\u00A0удобный учёт";
        public const string InfoBannerMoreDetails = "Поподробнее";
        public const string InfoBannerYes = "Да, было дело";
        public const string AddMyCarsToTrackExpensesTitle = "Добавьте в\u00A0«Мои\u00A0авто», чтобы\u00A0учитывать траты";
        /// <summary>
        /// Ends with the ↓ arrow typed inline after "можно".
        /// </summary>
        public const string AddMyCarsToTrackExpensesDescription = "Это\u00A0раздел для\u00A0простого и\u00A0быстрого учёта. А\u00A0ещё\u00A0там\u00A0можно ↓";
        public const string AddMyCarsToTrackExpensesText = "Выберите автомобиль";
        /// <summary>
        /// Each tag equals the Tag of the matching nested Tooltip class; for example
        /// TooltipSearchOneTag and Tooltip.Search.One.Tag are both "SearchOne". The nested
        /// Search.Two, Three, Four and Stories tags have no top-level counterpart.
        /// </summary>
        public const string TooltipSearchOneTag = "SearchOne";
        public const string TooltipSearchFiveTag = "SearchFive";
        public const string TooltipFilterOneTag = "FilterOne";
        public const string TooltipFilterTwoTag = "FilterTwo";
        public const string TooltipFilterThreeTag = "FilterThree";
        public const string TooltipFilterFourTag = "FilterFour";
        public const string TooltipGarageOneTag = "GarageOne";
        public const string TooltipGarageTwoTag = "GarageTwo";

        /// <summary>
        /// static readonly rather than const: the interpolation is evaluated once when the class is
        /// initialised and gives "50₽/отчет", with no space before the sign.
        /// </summary>
        public static readonly string CarChecksPriceInfo = $"{50}₽/отчет";
        /// <summary>
        /// Environment.NewLine is "\r\n" on Windows and "\n" elsewhere, so the break differs by
        /// platform. Because it is not a constant these fields cannot be const, unlike the texts
        /// above that embed a literal \n.
        /// </summary>
        public static readonly string LoadingMostNewAds = $"Загрузка самых{(global::System.Environment.NewLine)}свежих объявлений";
        /// <summary>
        /// Ends with two newlines, so anything appended starts after a blank line.
        /// </summary>
        public static readonly string LookAtTheAd = $"Посмотри объявление об автомобиле в приложении Galralio:{(global::System.Environment.NewLine)}{(global::System.Environment.NewLine)}";
        public static readonly string UpdateAppTip = $"Рекомендуем установить последнюю{(global::System.Environment.NewLine)}версию — ваша немного устарела.";
        /// <summary>
        /// An interpolated string with no holes, so its value is just the literal text.
        /// </summary>
        public static readonly string YouNeedToSetAtLeastOne = $"Нужно указать хотя бы 1 ₽";
        /// <summary>
        /// A plain literal stored as static readonly; the 99.9 million limit exists only as text.
        /// </summary>
        public static readonly string MaxAmount = "Максимум 99,9 млн ₽";


        #endregion

        #region Nested types
        /// <summary>
        /// Texts for a price compared with a reference. The bool argument picks the Dorvira forecast
        /// wording (true) or the market wording (false). Every method returns the same text as the
        /// matching const in the nested Dorvira or Galralio class, so edits must be made in both
        /// places.
        /// </summary>
        public static class PriceDiff
        {
            /// <summary>
            /// Four placeholders. With "50 000", "₽", "5" and "%", More(false) gives "выше рынка на
            /// 50 000 ₽ (5%)", and More(true) gives the same text with "прогноза". Calling
            /// string.Format with fewer than four arguments throws FormatException.
            /// </summary>
            public static string More(bool dorvira) => dorvira
                ? "выше прогноза на {0} {1} ({2}{3})"
                : "выше рынка на {0} {1} ({2}{3})";

            /// <summary>
            /// Two placeholders with no space between them: "5" and "%" give "выше рынка на 5%" for
            /// false.
            /// </summary>
            public static string MoreSimple(bool dorvira) => dorvira
                ? "выше прогноза на {0}{1}"
                : "выше рынка на {0}{1}";

            /// <summary>
            /// Mirror of More with "ниже"; it takes the same four arguments.
            /// </summary>
            public static string Less(bool dorvira) => dorvira
                ? "ниже прогноза на {0} {1} ({2}{3})"
                : "ниже рынка на {0} {1} ({2}{3})";

            /// <summary>
            /// Mirror of MoreSimple with "ниже".
            /// </summary>
            public static string LessSimple(bool dorvira) => dorvira
                ? "ниже прогноза на {0}{1}"
                : "ниже рынка на {0}{1}";

            /// <summary>
            /// No placeholders; the whole label for a price equal to its reference.
            /// </summary>
            public static string Same(bool dorvira) => dorvira
                ? "как в прогнозе"
                : "рыночная";

            /// <summary>
            /// No placeholders; the text for when no reference price exists.
            /// </summary>
            public static string Nothing(bool dorvira) => dorvira
                ? "нет прогноза цены"
                : "нет рынка";

            /// <summary>
            /// Unlike the methods, these are constants, so they can be used where C# requires a
            /// constant expression, such as attribute arguments or switch case labels.
            /// </summary>
            public static class Galralio
            {
                public const string More = "выше рынка на {0} {1} ({2}{3})";
                public const string MoreSimple = "выше рынка на {0}{1}";
                public const string Less = "ниже рынка на {0} {1} ({2}{3})";
                public const string LessSimple = "ниже рынка на {0}{1}";
                public const string Same = "рыночная";
                public const string Nothing = "нет рынка";
            }

            /// <summary>
            /// Forecast wording, matching the Galralio class member by member.
            /// </summary>
            public static class Dorvira
            {
                public const string More = "выше прогноза на {0} {1} ({2}{3})";
                public const string MoreSimple = "выше прогноза на {0}{1}";
                public const string Less = "ниже прогноза на {0} {1} ({2}{3})";
                public const string LessSimple = "ниже прогноза на {0}{1}";
                public const string Same = "как в прогнозе";
                public const string Nothing = "нет прогноза цены";
            }
        }

        public static class MonthsInInstrumentalCase
        {
            /// <summary>
            /// Twelve entries, with index 0 holding January's form. A 1-based month such as
            /// DateTime.Month must be reduced by one, and index 12 throws IndexOutOfRangeException.
            /// The instrumental case fits after "с", as in CompareWith.
            /// </summary>
            public static readonly string[] MonthNames = new string[]
            {
                "январем",
                "февралем",
                "мартом",
                "апрелем",
                "маем",
                "июнем",
                "июлем",
                "августом",
                "сентябрем",
                "октябрем",
                "ноябрем",
                "декабрем"
            };
        }

        public static class CarAdvertDateFormat
        {
            /// <summary>
            /// Format specifiers inside the placeholder: HH is the 24-hour hour and mm the minutes,
            /// so a time of 21:05 gives "Сегодня в 21:05".
            /// </summary>
            public const string TodayAtTime = "Сегодня в {0:HH:mm}";
            public const string YesterdayAtTime = "Вчера в {0:HH:mm}";
            /// <summary>
            /// Uses argument 0 twice with different specifiers. MMM is the abbreviated month name
            /// of the culture given to string.Format, so the same value renders differently under
            /// another culture.
            /// </summary>
            public const string DateAtTime = "{0:dd MMM} в {0:HH:mm}";
        }

        /// <summary>
        /// The values equal PersonalSellerSingle, Profseller and AutoDealerSingle.
        /// </summary>
        public static class SellerType
        {
            public const string Owner = "Частник";
            public const string Profseller = "Проф. продавец";
            public const string Dealer = "Автодилер";
        }

        /// <summary>
        /// A non-static class that holds only constants. Several values break the name across lines
        /// with \n, and MyCars here differs from the top-level MyCars.
        /// </summary>
        public class Services
        {
            public const string Autoteka = "Проверка автомобиля от\u00A0Автотеки";
            public const string Adverts = "База объявлений";
            public const string AdvertsTwoLines = "База\nобъявлений";
            public const string Tariffs = "Тарифы";
            public const string SpecialPrograms = "Автокредит\nвашему\nклиенту";
            public const string Auctions = "Авито\nАукцион";
            public const string MyCars = "Мои авто: учет сделок";
            public const string School = "Школа\nЧестных\nперекупов";

        }

        public static class PriceDeclinedOptions
        {
            public const string AnyAmount = "На любую сумму";
            /// <summary>
            /// The doubled braces are escapes, so the interpolation yields "На {0} и более", a
            /// composite format string. string.Format(AmountFormat, "10 000 ₽") then gives "На 10
            /// 000 ₽ и более".
            /// </summary>
            public static readonly string AmountFormat = $"На {{0}} и более";
        }

        /// <summary>
        /// Tooltip.Clear holds different text from the top-level Clear, and Tooltip.Next differs
        /// from the top-level Next.
        /// </summary>
        public static class Tooltip
        {
            public const string Next = "Дальше";
            public const string ToAdverts = "К объявлениям";
            /// <summary>
            /// Same text as the top-level TryFree.
            /// </summary>
            public const string TryForFree = "Попробовать бесплатно";
            public const string ToFilters = "К фильтрации";
            public const string Clear = "Понятно";


            /// <summary>
            /// Each nested class pairs a Title and a Message with a Tag, and the Filter tags equal
            /// the top-level TooltipFilter…Tag values.
            /// </summary>
            public static class Filter
            {
                public static class One
                {
                    public const string Title = "К тарифу можно добавить фору в\u00A010\u00A0минут";
                    public const string Message = "Объявления ещё нет на Авито, а вы уже звоните продавцу. Магия? Да.";
                    public const string Tag = "FilterOne";
                }

                public static class Two
                {
                    public const string Title = "Искать по низу рынка";
                    public const string Message = "Задайте отклонение со знаком «–», чтобы\u00A0найти авто по цене ниже рынка.";
                    public const string Tag = "FilterTwo";
                }

                public static class Three
                {
                    public const string Title = "Выбрать, кто продаёт";
                    public const string Message = "Частник, профессиональный продавец или\u00A0автодилер.";
                    public const string Tag = "FilterThree";
                }

                public static class Four
                {
                    public const string Title = "Отсеять проблемные авто на тарифе «Бизнес»";
                    public const string Message = "Например, после крупных ДТП, работы в\u00A0такси, со скрученным пробегом или\u00A0с\u00A0другими проблемами.";
                    public const string Tag = "FilterFour";
                }
            }

            /// <summary>
            /// The Garage tags equal TooltipGarageOneTag and TooltipGarageTwoTag.
            /// </summary>
            public static class Garage
            {
                public static class One
                {
                    public const string Title = "Отмечайте продажи";
                    public const string Message = "Расчеты будут точными, если регулярно вносить данные. Поэтому продали\u00A0— отметьте в\u00A0«Моих авто».";
                    public const string Tag = "GarageOne";
                }

                public static class Two
                {
                    public const string Title = "Вносите траты, как\u00A0хотите";
                    public const string Message = "Мы автоматически рассортируем их\u00A0по\u00A0категориям и\u00A0подсветим, какие расходы можно порезать.";
                    public const string Tag = "GarageTwo";
                }
            }

            /// <summary>
            /// Declared in the order Five, Four, One, Stories, Three, Two; the class names, not the
            /// declaration order, identify each step.
            /// </summary>
            public static class Search
            {
                public static class Five
                {
                    public const string Title = "Сортировка";
                    public const string Message = "По свежести объявлений, цене авто, пробегу, году выпуска и отклонению от прогнозной цены.";
                    public const string Tag = "SearchFive";
                }

                public static class Four
                {
                    public const string Title = "Показываем, кто продаёт";
                    public const string Message = "Частник, профессиональный продавец или\u00A0автодилер — чтобы вам не пришлось звонить вхолостую.";
                    public const string Tag = "SearchFour";
                }

                public static class One
                {
                    public const string Title = "С фильтрами проще обнаружить алмаз";
                    /// <summary>
                    /// A \n starts each of the three list lines after the colon, and two of those
                    /// lines end with a space before the break.
                    /// </summary>
                    public const string Message = "В Galralio есть особенные фильтры. С ними можно легко найти объявления:\nкоторых пока не видно на Авито, \nгде снизилась цена,\nот частников.";
                    public const string Tag = "SearchOne";
                }

                public static class Stories
                {
                    public const string Title = "Возможности поиска";
                    public const string Message = "Сохранили подсказки в сторис на\u00A0главной, чтобы вы всегда могли к ним вернуться.";
                    public const string Tag = "SearchStories";
                }

                public static class Three
                {
                    public const string Title = "Ниже или выше прогноза";
                    public const string Message = "Сравниваем цену продавца с прогнозом Авито Оценки. Цена ниже — стоит позвонить, чтобы не упустить прибыль.";
                    public const string Tag = "SearchThree";
                }

                public static class Two
                {
                    public const string Title = "Предпроверка авто прямо в\u00A0ленте";
                    /// <summary>
                    /// Three emoji lines after \n; each emoji is a surrogate pair and counts as 2
                    /// in string.Length.
                    /// </summary>
                    public const string Message = "На тарифе «Бизнес» выводим такие значки:\n🟢 Всё чисто\n🟡 Есть недостатки\n🔴 Есть проблемы, например крупное ДТП";
                    public const string Tag = "SearchTwo";
                }
            }
        }
        #endregion
    }
}
