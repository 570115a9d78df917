/*
 * One member, GetCars, with value 1; zero has no name.
 */
namespace Galralio.Core.Enums;

public enum ProgressInfoKind
{
    GetCars = 1
}
