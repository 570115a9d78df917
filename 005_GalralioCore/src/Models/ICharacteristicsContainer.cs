/*
 * Declares settable car characteristics. Mileage and power are nullable ints, volume is a nullable
 * decimal, the two flags are nullable bools, and OwnersCount is a string rather than a number.
 */
namespace Galralio.Core.Models
{
    public interface ICharacteristicsContainer
    {
        string OwnersCount { get; set; }

        int? Mileage { get; set; }

        string Generation { get; set; }

        string Modification { get; set; }

        string EngineName { get; set; }

        decimal? Volume { get; set; }

        string TransmissionName { get; set; }

        string DriveName { get; set; }

        string BodyTypeName { get; set; }

        string Color { get; set; }

        bool? IsBroken { get; set; }

        bool? IsRight { get; set; }

        int? Power { get; set; }
    }
}
