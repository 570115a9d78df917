/*
 * Holds the vehicle parameters decoded for a VIN: mark, model and generation with ids and names,
 * Turbo-prefixed ids, engine volume, power, year and mileage, plus several parameters wrapped in
 * VinInfoParameterDto. The wrapper pairs a typed Value with an untyped TurboValue. It converts
 * implicitly from VinInfoParameterModel<T>, so a response model's parameter can be assigned
 * straight to a wrapper-typed property.
 */
using Galralio.Core.Models.RestResponses.Posting;

namespace Galralio.Core.Models.Dto.Posting
{
    public class VinInfoDto : BaseDto
    {
        public int MarkId { get; set; }

        public string MarkName { get; set; }

        public int ModelId { get; set; }

        public string ModelName { get; set; }

        public int GenerationId { get; set; }

        public string GenerationName { get; set; }

        public int TurboMarkId { get; set; }

        public int TurboModelId { get; set; }

        public object TurboGenerationId { get; set; }

        /// <summary>
        /// Volume and VolumeCm are separate fields, and nothing here converts one into the other.
        /// </summary>
        public decimal Volume { get; set; }

        public int VolumeCm { get; set; }

        public int Power { get; set; }

        public int Year { get; set; }

        public object Mileage { get; set; }

        public VinInfoParameterDto<int> BodyType { get; set; }

        public VinInfoParameterDto<int> Transmission { get; set; }

        public VinInfoParameterDto<int> Engine { get; set; }

        /// <summary>
        /// Wraps a bool, unlike the other wrapped parameters, which wrap ints.
        /// </summary>
        public VinInfoParameterDto<bool> WheelPosition { get; set; }

        public VinInfoParameterDto<int> Color { get; set; }
    }

    public class VinInfoParameterDto<T>
    {
        public T Value { get; set; }

        public object TurboValue { get; set; }

        /// <summary>
        /// Conversion from the response model. Null maps to null, and values are copied across
        /// field by field.
        /// </summary>
        public static implicit operator VinInfoParameterDto<T>(VinInfoParameterModel<T> model)
        {
            if (model == null)
                return null;

            return new VinInfoParameterDto<T> { Value = model.Value, TurboValue = model.TurboValue };
        }
    }
}
