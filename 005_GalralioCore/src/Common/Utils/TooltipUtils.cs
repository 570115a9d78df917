/*
 * Static catalogue of onboarding tooltip content for the search, stories, filter and garage
 * screens, plus a sample search result item for those tooltips. Every property getter builds new
 * arrays and view models on each access, so callers can change them without affecting later reads.
 * Each entry is told apart by its Tag. The search and filter entries set RegionRadius; the garage
 * and stories entries leave it unset.
 */
using System;
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Search.Items;

namespace Galralio.Core.Common.Utils
{
    public static class TooltipUtils
    {
        /// <summary>
        /// Five search hints in order, tagged SearchOne to SearchFive. The first and last use
        /// radius 12 and the middle three use 8, and only the last sets NextText.
        /// </summary>
        public static TooltipViewModel[] SearchTooltips => new TooltipViewModel[]
        {
            new TooltipViewModel
            {
                Title = "С фильтрами проще обнаружить алмаз",
                Message = "В Galralio есть особенные фильтры. С ними можно легко найти объявления:\nкоторых пока не видно на Авито, \nгде снизилась цена,\nот частников.",
                Tag = "SearchOne",
                RegionRadius = 12,
            },
            new TooltipViewModel
            {
                Title = "Предпроверка авто прямо в\u00A0ленте",
                Message = "На тарифе «Бизнес» выводим такие значки:" +
                    "\n🟢 Всё чисто" +
                    "\n🟡 Есть недостатки" +
                    "\n🔴 Есть проблемы, например крупное ДТП",
                Tag = "SearchTwo",
                RegionRadius = 8,
            },
            new TooltipViewModel
            {
                Title = "Ниже или выше прогноза",
                Message = "Сравниваем цену продавца с прогнозом Авито Оценки. Цена ниже — стоит позвонить, чтобы не упустить прибыль.",
                Tag = "SearchThree",
                RegionRadius = 8,
            },
            new TooltipViewModel
            {
                Title = "Показываем, кто продаёт",
                Message = "Частник, профессиональный продавец или\u00A0автодилер — чтобы вам не пришлось звонить вхолостую.",
                Tag = "SearchFour",
                RegionRadius = 8,
            },
            new TooltipViewModel
            {
                Title = "Сортировка",
                Message = "По свежести объявлений, цене авто, пробегу, году выпуска и отклонению от прогнозной цены.",
                Tag = "SearchFive",
                NextText = "К объявлениям",
                RegionRadius = 12,
            },
        };

        /// <summary>
        /// A single stories entry. It sets AnalyticsIndex 6 and no RegionRadius.
        /// </summary>
        public static TooltipViewModel[] StoriesTooltips => new TooltipViewModel[]
        {
            new TooltipViewModel
            {
                Title = "Возможности поиска",
                Message = "Сохранили подсказки в сторис на\u00A0главной, чтобы вы всегда могли к ним вернуться.",
                Tag = "SearchStories",
                AnalyticsIndex = 6,
            },
        };

        /// <summary>
        /// Four filter hints, FilterOne to FilterFour, all with radius 16 and without NextText.
        /// </summary>
        public static TooltipViewModel[] FilterTooltips => new TooltipViewModel[]
        {
            new TooltipViewModel
            {
                Title = "К тарифу можно добавить фору в\u00A010\u00A0минут",
                Message = "Объявления ещё нет на Авито, а вы уже звоните продавцу. Магия? Да.",
                Tag = "FilterOne",
                RegionRadius = 16,
            },
            new TooltipViewModel
            {
                Title = "Искать по низу рынка",
                Message = "Задайте отклонение со знаком «–», чтобы\u00A0найти авто по цене ниже рынка.",
                Tag = "FilterTwo",
                RegionRadius = 16,
            },
            new TooltipViewModel
            {
                Title = "Выбрать, кто продаёт",
                Message = "Частник, профессиональный продавец или\u00A0автодилер.",
                Tag = "FilterThree",
                RegionRadius = 16,
            },
            new TooltipViewModel
            {
                Title = "Отсеять проблемные авто на тарифе «Бизнес»",
                Message = "Например, после крупных ДТП, работы в\u00A0такси, со скрученным пробегом или\u00A0с\u00A0другими проблемами.",
                Tag = "FilterFour",
                RegionRadius = 16,
            },
        };

        /// <summary>
        /// Two garage hints without RegionRadius; only the second sets NextText.
        /// </summary>
        public static TooltipViewModel[] GarageTooltips => new TooltipViewModel[]
        {
            new TooltipViewModel
            {
                Title = "Отмечайте продажи",
                Message = "Расчеты будут точными, если регулярно вносить данные. Поэтому продали\u00A0— отметьте в\u00A0«Моих авто».",
                Tag = "GarageOne",
            },
            new TooltipViewModel
            {
                Title = "Вносите траты, как\u00A0хотите",
                Message = "Мы автоматически рассортируем их\u00A0по\u00A0категориям и\u00A0подсветим, какие расходы можно порезать.",
                NextText = "Понятно",
                Tag = "GarageTwo",
            },
        };

        #region Fake items for tooltips

        /// <summary>
        /// Built anew on every access, so RealUtcTime is the moment of the read.
        /// </summary>
        public static SearchResultItemViewModel FakeCarAdvertItem
        {
            get
            {
                // Id -1 and local image names mark this as a sample. The price, previous price and
                // diff values are independent literals, not computed from each other.
                var carModelDto = new CarModelDto
                {
                    Id = -1,
                    Name = "Mazda 3",
                    Year = 2007,
                    Mileage = 186000,
                    OwnersCount = 3,
                    Engine = 1,
                    Volume = 1.6,
                    ContactTypes = new AdvertContactTypes[]
                    {
                        AdvertContactTypes.Phone,
                    },
                    SellerType = SellerTypeEnum.Person,
                    Settlement = "Москва",
                    RealUtcTime = DateTimeOffset.UtcNow,
                    Price = 810000,
                    PreviousPrice = 955000,
                    Diff = 140000,
                    DiffLiteral = "₽",
                    DiffRouble = 140000,
                    DiffRoubleLiteral = "₽",
                    DiffPercent = 5,
                    DiffPercentLiteral = "%",
                    AutotekaCheckColorResult = AutotekaCheckStatus.Green,
                    ImageUrls = new string[]
                    {
                        "fake_ad_photo1",
                        "fake_ad_photo2",
                        "fake_ad_photo3",
                    },
                };

                // The constructor flags are passed positionally; their meaning is set by
                // SearchResultItemViewModel, and the page type is Undefined.
                return new SearchResultItemViewModel(
                    carModelDto,
                    false,
                    SearchResultItemViewModel.SearchResultItemPageType.Undefined,
                    false,
                    true);
            }
        }

        #endregion
    }
}
