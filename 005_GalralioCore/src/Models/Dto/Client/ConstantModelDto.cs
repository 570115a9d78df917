namespace Galralio.Core.Models.Dto.Client
{
    /// <summary>
    /// Модель константы.
    /// </summary>
    public class ConstantModelDto : INameList
    {
        /// <summary>
        /// Марка идентификатор.
        /// </summary>
        public int MarkId { get; set; }
        
        /// <summary>
        /// Модели идентификатор.
        /// </summary>
        public int ModelId { get; set; }

        /// <summary>
        /// Индекс сортировки.
        /// </summary>
        public int? SortIndex { get; set; }

        /// <summary>
        /// Ссылка на иконку.
        /// </summary>
        public string ImageUrl { get; set; }
        
        /// <summary>
        /// Значение.
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// Код.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Альтернативные названия для поиска.
        /// </summary>
        public string AlternativeNames { get; set; }
        
        /// <summary>
        /// Внешний источник
        /// </summary>
        public int? ExternSource { get; set; }
        
        /// <inheritdoc cref="INameList.Id"/>
        public int Id { get; set; }

        /// <inheritdoc cref="INameList.Name"/>
        public string Name { get; set; }
    }
}
