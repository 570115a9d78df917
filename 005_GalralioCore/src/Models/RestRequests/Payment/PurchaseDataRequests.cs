/*
 * Immutable purchase payloads, each filled in completely by its constructor. Most derive from
 * BasePurchaseData and pass the balance flag and an optional promocode up to it. The check and
 * package purchases go through BaseBuyCheckData, which adds a feed id and number but passes no
 * promocode. Subscription, auction, region-change and plain pre-publish purchases implement
 * IPurchaseData directly and declare no balance flag of their own. The card data types share a
 * base that holds the email, and postponed services wrap their region and duration values in a
 * PostponedData.
 */
using System;
using Galralio.Core.Enums;

namespace Galralio.Core.Models.RestRequests.Payment
{
 public class BuyTemplateData : BasePurchaseData
 {
	/// <summary>
	/// This constructor takes the promocode before the balance flag, while the base receives the
	/// balance flag first.
	/// </summary>
	public BuyTemplateData(int templateId, int? promocodeId = null, bool fromBalance = false) : base(fromBalance, promocodeId)
	{
	 TemplateId = templateId;
	}

	public int TemplateId { get; }
 }

 public class BuyData : BasePurchaseData
 {
	/// <summary>
	/// Because items is a params array, callers can list ItemOptions after the other arguments or
	/// pass none. Passing none gives an empty array, not null.
	/// </summary>
	public BuyData(int? promocodeId, bool fromBalance, bool isUpsale = false, TariffData? tariffData = null, params ItemOptions[] items) : base(fromBalance, promocodeId)
	{
	 Items = items;
	 IsUpsale = isUpsale;
	 TariffData = tariffData;
	}

	public ItemOptions[] Items { get; }
	public bool IsUpsale { get; }
	public TariffData? TariffData { get; }
 }

 public class BuyTariffData : BasePurchaseData
 {
	public BuyTariffData(int tariffId, int? promocodeId, bool fromBalance, PostponedServices? services = null) : base(fromBalance, promocodeId)
	{
	 TariffId = tariffId;

	 // Services stays null when no services are given; otherwise it becomes a one-element array
	 // holding that instance.
	 if (services is not null)
		Services = new[] { services };
	}

	public int TariffId { get; }
	public PostponedServices[]? Services { get; }
 }

 public class BuySubscriptionData : IPurchaseData
 {
	public BuySubscriptionData(int tariffId, bool isUpsale = false, TariffData? tariffData = null)
	{
	 TariffId = tariffId;
	 IsUpsale = isUpsale;
	 TariffData = tariffData;
	}

	public int TariffId { get; }
	public bool IsUpsale { get; }
	public TariffData? TariffData { get; }
 }

 public class BuyAutotekaPackage : BaseBuyCheckData
 {
	public BuyAutotekaPackage(int autotekaPackageId, bool fromBalance = false, int? feedId = null, string? number = null) : base(fromBalance, feedId, number)
	{
	 AutotekaPackageId = autotekaPackageId;
	}

	public int AutotekaPackageId { get; }
 }

 public class BuyAuctionPackage : IPurchaseData
 {
	public BuyAuctionPackage(AuctionType packageId)
	{
	 PackageId = packageId;
	}

	/// <summary>
	/// PackageId holds an AuctionType value rather than a numeric id.
	/// </summary>
	public AuctionType PackageId { get; }
 }

 /// <summary>
 /// Declares no members, so only its type identifies this purchase.
 /// </summary>
 public class BuyChangingRegions : IPurchaseData
 {
 }

 public class BuyCheckData : BaseBuyCheckData
 {
	public BuyCheckData(int count, AutotekaCheckType checkType, bool fromBalance, int? feedId = null, string? number = null) : base(fromBalance, feedId, number)
	{
	 Count = count;
	 // Only AutotekaCheckType.Lite maps to AutotekaLite. Every other value, including one not
	 // defined in the enum, becomes Autoteka.
	 CheckType = checkType switch
	 {
		AutotekaCheckType.Lite => ChecksType.AutotekaLite,
		_ => ChecksType.Autoteka
	 };
	}

	public int Count { get; }

	public ChecksType CheckType { get; }
 }

 public class BaseBuyCheckData : BasePurchaseData
 {
	/// <summary>
	/// Passes only the balance flag to the base, so check and package purchases set no promocode
	/// here.
	/// </summary>
	public BaseBuyCheckData(bool fromBalance, int? feedId = null, string? number = null) : base(fromBalance)
	{
	 FeedId = feedId;
	 Number = number;
	}

	public int? FeedId { get; }

	public string? Number { get; }
 }

 public class BuyDorviraPrePublishData : BasePurchaseData
 {
	/// <summary>
	/// Unlike BuyPrePublishData, this variant passes the balance flag and promocode through the
	/// base.
	/// </summary>
	public BuyDorviraPrePublishData(bool fromBalance, int[] regionsIds, int? selectedRegionId, int? duration, int? promocodeId) : base(fromBalance, promocodeId)
	{
	 // The regions array is stored by reference, so later changes to the caller's array show up
	 // here.
	 RegionsIds = regionsIds;
	 SelectedRegionId = selectedRegionId;
	 Duration = duration;
	}

	public int[] RegionsIds { get; }

	public int? SelectedRegionId { get; }

	public int? Duration { get; }
 }

 public class BuyPrePublishData : IPurchaseData
 {
	public BuyPrePublishData(int[] regionsIds, int? selectedRegionId, int? duration)
	{
	 RegionsIds = regionsIds;
	 SelectedRegionId = selectedRegionId;
	 Duration = duration;
	}

	public int[] RegionsIds { get; }

	public int? SelectedRegionId { get; }

	public int? Duration { get; }
 }

 /// <summary>
 /// Abstract, so only the cryptogram and saved-card subclasses can be instantiated; both require an
 /// email.
 /// </summary>
 public abstract class BaseBankCardData
 {
	protected BaseBankCardData(string email)
	{
	 Email = email;
	}

	public string Email { get; }
 }

 public class CryptogramBankCardData : BaseBankCardData
 {
	/// <summary>
	/// IsSaveCard and CryptogramPacket are stored as given, with no checks.
	/// </summary>
	public CryptogramBankCardData(string email, bool isSaveCard, string cryptogramPacket) : base(email)
	{
	 IsSaveCard = isSaveCard;
	 CryptogramPacket = cryptogramPacket;
	}

	public bool IsSaveCard { get; }
	public string CryptogramPacket { get; }
 }

 public class BankCardData : BaseBankCardData
 {
	/// <summary>
	/// The id parameter is exposed as BankCardId.
	/// </summary>
	public BankCardData(string email, int id) : base(email)
	{
	 BankCardId = id;
	}

	public int BankCardId { get; }
 }

 public class PostponedServices
 {
	/// <summary>
	/// Builds its PostponedData from the given values, so the regions array reference is shared
	/// with the caller rather than copied.
	/// </summary>
	public PostponedServices(PaymentTypeEnum type, int[] regionsIds, int? selectedRegionId, int? duration)
	{
	 Type = type;
	 Data = new PostponedData(regionsIds, selectedRegionId, duration);
	}

	public PaymentTypeEnum Type { get; }
	public PostponedData Data { get; }
 }

 public class PostponedData
 {
	public PostponedData(int[] regionsIds, int? selectedRegionId, int? duration)
	{
	 RegionsIds = regionsIds;
	 SelectedRegionId = selectedRegionId;
	 Duration = duration;
	}

	public int[] RegionsIds { get; }

	public int? SelectedRegionId { get; }

	public int? Duration { get; }
 }

 public class TariffData
 {
	/// <summary>
	/// Every argument is optional, so new TariffData() yields an instance whose six properties are
	/// all null.
	/// </summary>
	public TariffData(bool? checkSwitch = null, long? checksCount = null, bool? earlyAccessAllRegions = null, bool? earlyAccessSwitch = null, long? regionId = null, long? tariffId = null)
	{
	 CheckSwitch = checkSwitch;
	 ChecksCount = checksCount;
	 EarlyAccessAllRegions = earlyAccessAllRegions;
	 EarlyAccessSwitch = earlyAccessSwitch;
	 RegionId = regionId;
	 TariffId = tariffId;
	}

	public bool? CheckSwitch { get; }
	public long? ChecksCount { get; }
	public bool? EarlyAccessAllRegions { get; }
	public bool? EarlyAccessSwitch { get; }
	public long? RegionId { get; }
	public long? TariffId { get; }
 }
}
