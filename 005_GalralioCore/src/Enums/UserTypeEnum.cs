/*
 * Only Individual, valued 1; zero has no name.
 */
namespace Galralio.Core.Enums;

public enum UserTypeEnum
{
    Individual = 1
}
