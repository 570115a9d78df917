/*
 * Active is 1; the rest follow implicitly as 2 to 5.
 */
namespace Galralio.Core.Enums;

public enum PtsStatus
{
    Active = 1,
    NotFinished,
    Annlulled,
    Cancelled,
    Recycled
}
