/*
 * Page model holding four fixed label lists, three evaluation blocks and one not-evaluated block,
 * each split from a semicolon-separated string.
 */
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.Search;

public class DorviraEvaluationDescriptionPageViewModel : BasePageViewModel
{
    public DorviraEvaluationDescriptionPageViewModel()
    {
        EvaluationBlock0 = "Количество владельцев;Стоимость ремонта;Использование в\u00A0такси и каршеринге;Количество дней в\u00A0такси;Нахождение в\u00A0залоге;Ограничение на\u00A0регистрацию;ПТС;ДТП;".SplitWithoutEmpty(";");
        EvaluationBlock1 ="Спрос и предложение;Курс валют;".SplitWithoutEmpty(";");
        EvaluationBlock2 ="Комплектация;Год выпуска;Год модели;Цвет;Тип кузова;Тип привода;Тип трансмиссии;Количество дверей;Положение руля;Дополнительные опции;Учет ржавчины;".SplitWithoutEmpty(";");
        NotEvaluatedBlock = "Новые, редкие, битые;Старше 40 лет;Под заказ;Из закрытых и удаленных объявлений;".SplitWithoutEmpty(";");
    }
    public string[] EvaluationBlock0 { get; }
    public string[] EvaluationBlock1 { get; }
    public string[] EvaluationBlock2 { get; }
    public string[] NotEvaluatedBlock { get; }
}
