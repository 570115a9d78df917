/*
 * Vehicle description for posting an advert: mark, model and generation ids with names, engine
 * volume in two forms, power and year. Body type, transmission, engine, wheel position and color
 * are each wrapped in VinInfoParameterModel.
 */
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.RestResponses.Posting
{
    public class VinInfoModel : BaseModel
    {
        public int? MarkId { get; set; }

        public string MarkName { get; set; }

        public int? ModelId { get; set; }

        public string ModelName { get; set; }

        public int? GenerationId { get; set; }

        public string GenerationName { get; set; }

        public int? TurboMarkId { get; set; }

        public int? TurboModelId { get; set; }

        /// <summary>
        /// TurboGenerationId and Mileage are typed object, so their JSON shape is not fixed here
        /// and callers have to cast them.
        /// </summary>
        public object TurboGenerationId { get; set; }

        public decimal? Volume { get; set; }

        public int? VolumeCm { get; set; }

        public int? Power { get; set; }

        public int? Year { get; set; }

        public object Mileage { get; set; }

        public VinInfoParameterModel<int> BodyType { get; set; }

        public VinInfoParameterModel<int> Transmission { get; set; }

        public VinInfoParameterModel<int> Engine { get; set; }

        /// <summary>
        /// WheelPosition uses bool as its parameter type, while the other wrapped parameters use
        /// int.
        /// </summary>
        public VinInfoParameterModel<bool> WheelPosition { get; set; }

        public VinInfoParameterModel<int> Color { get; set; }
    }

    /// <summary>
    /// The app's value is read from the galralioValue key.
    /// </summary>
    public class VinInfoParameterModel<T>
    {
        [JsonPropertyName("galralioValue")]
        public T Value { get; set; }

        /// <summary>
        /// TurboValue is typed object and has no JSON name attribute, so it binds to its own
        /// property name.
        /// </summary>
        public object TurboValue { get; set; }
    }
}
