using System.Text.Json.Serialization;

namespace Galralio.Core.Models.RestResponses.Common;

/// <summary>
/// Полная модель одного элемента Комплектаций и технических характеристик для объявления.
/// </summary>
public class ComplectationItemModel : BaseModel
{
    /// <summary>
    /// The JSON keys "group" and "childs" map to GroupId and AvailableValues.
    /// </summary>
    [JsonPropertyName("group")]
    public int GroupId { get; set; }
    /// <summary>
    /// Название показываемое пользователю (например, Детские замки).
    /// </summary>
    public string GroupName { get; set; }
    /// <summary>
    /// Массив возможных сопутствующих значений.
    /// </summary>
    [JsonPropertyName("childs")]
    public BaseModel[] AvailableValues { get; set; }
}
