/*
 * Defines promo code kind and user audience enums, both numbered from 1, so their default zero
 * matches no member.
 */
using Galralio.Core.Models.Dto.Common;
using LiteDB;

namespace Galralio.Core.Models.RestResponses.PromoCodes;

public enum PromoCodeType
{
    Unique = 1,
    Many = 2
}

public enum PromoCodeUserType
{
    Old = 1,
    New = 2,
    All = 3
}
