namespace Galralio.Core.Models.RestResponses.Garage
{
    /// <summary>
    /// Every field but Id is nullable. Volume is a decimal here, a double in
    /// GarageCarCreateFromCustomDto and a string in GarageCarGetDto, so each boundary needs its own
    /// conversion.
    /// </summary>
    public class GarageCarUpdateMainInfoDto
    {
        public int Id { get; set; }

        /// <summary>
        /// Идентификатор марки [ИД марки Autoteka Api]
        /// </summary>
        public int? MarkId { get; set; }
        /// <summary>
        /// Идентификатор модели [ИД Модели Autoteka API]
        /// </summary>
        public int? ModelId { get; set; }
        /// <summary>
        /// Идентификатор поколения [ИД Поколения Autoteka API]
        /// </summary>
        public int? GenerationId { get; set; }
        /// <summary>
        /// Year is a plain number, not an id from a reference list.
        /// </summary>
        public int? Year { get; set; }
        /// <summary>
        /// коробка передач [ИД Типа привода Autoteka API]
        /// </summary>
        public int? Transmission { get; set; }
        /// <summary>
        /// Тип топлива [ИД Типа топлива Autoteka Api]
        /// </summary>
        public int? Engine { get; set; }
        /// <summary>
        /// Объём двигателя, литры
        /// </summary>
        public decimal? Volume { get; set; }
        /// <summary>
        /// Мощность двигателя, л.с.
        /// </summary>
        public int? Power { get; set; }
        /// <summary>
        /// Кузов [ИД Типа кузова Autoteka Api]
        /// </summary>
        public int? BodyType { get; set; }
        public int? Mileage { get; set; }
    }
}
