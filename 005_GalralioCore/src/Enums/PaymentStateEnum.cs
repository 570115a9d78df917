/*
 * Decline is 1 and Success is 2; zero matches neither.
 */
namespace Galralio.Core.Enums;

public enum PaymentStateEnum
{
    Decline = 1,
    Success = 2
}
