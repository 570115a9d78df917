/*
 * Explicit values 1, 2, 3, 5, 6, 7 and 8; 4 is unassigned.
 */
namespace Galralio.Core.Enums;

public enum ChecksType
{
    Phone = 1,
    Avtocod = 2,
    Adaperio = 3,
    Galralio = 5,
    Link = 6,
    Autoteka = 7,
    AutotekaLite = 8
}
