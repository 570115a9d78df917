/*
 * Enumerates error codes with explicit values: 0 for success, 1 for unknown, and grouped ranges
 * 1000 to 1012, 2000, and 4000 to 4003.
 */
namespace Galralio.Core.Models.Http;

public enum ErrorTypes
{
	Ok = 0,
	Unknown = 1,
	
	/// <summary>
	/// Value 1003 is skipped in this group, so casting it yields no named member.
	/// </summary>
	FreeTariffContactLimit = 1000,
	ActivityLimit = 1001,
	NotAvailable = 1002,
	DelayNotAvailable = 1004,
	AuctionDorviraNotAvailable = 1005,
	DelayContactBonusLimit = 1006,
	DelayNotAvailableInRegion = 1007,
	AdvertPageLimit = 1008,
	AdvertDateLimit = 1009,
	TariffClickLimit = 1010,
	VasClickLimit = 1011,
	SearchResultUnavailable = 1012,

    MarketTestRequestsEnded = 2000,

	GenerateCodeTryAgain = 4000,
	VerifyPhoneStopListener = 4001,
	VerifyPhoneNotFoundCall = 4002,
	VerifyPhoneNerotech = 4003
}
