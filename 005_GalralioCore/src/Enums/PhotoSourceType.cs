/*
 * FromAdLink is 1 and FromPhone is 2; zero has no name.
 */
namespace Galralio.Core.Enums;

public enum PhotoSourceType
{
    FromAdLink = 1,
    FromPhone = 2
}
