/*
 * Paper is 1 and Electronic follows as 2.
 */
namespace Galralio.Core.Enums;

public enum PtsType
{
    Paper = 1,
    Electronic
}
