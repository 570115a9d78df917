/*
 * Twenty dictionary kinds with implicit values 0 to 19, SortTypes first and
 * FilterRestrictionDescription last. Inserting or reordering members shifts every later number.
 */
namespace Galralio.Core.Enums;

public enum DictionaryTypeEnum
{
    SortTypes,
    SearchPeriods,
    ExternSources,
    BodyColors,
    BodyTypes,
    CarStates,
    CarWheels,
    Drives,
    Engines,
    Transmissions,
    MarkTypes,
    SellerTypes,
    NewTagTypes,
    TransportTypes,
    CarRestrictes,
    UserTypes,
    LightTransportColors,
    LightComTransportColors,
    Radius,
    FilterRestrictionDescription
}
