using Galralio.Core.Enums;

namespace Galralio.Core.Models.Dto.Client
{
    /// <summary>
    /// Модель справочника констант.
    /// </summary>
    public class DictionaryConstantsModelDto
    {
        /// <summary>
        /// Тип справочника.
        /// </summary>
        public DictionaryTypeEnum? Key { get; set; }

        /// <summary>
        /// Описание справочника.
        /// </summary>
        public string Description { get; set; }
        
        /// <summary>
        /// Данные.
        /// </summary>
        public ConstantModelDto[] Data { get; set; }
    }
}
