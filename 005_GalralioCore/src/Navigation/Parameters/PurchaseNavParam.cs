/*
 * Navigation parameters for purchase flows, all sharing an optional TaskCompletionSource of
 * PurchaseResult through which the code that started a purchase can await its outcome. Subtypes
 * cover balance recharge with no data, purchase by template id, and an Autoteka check purchase
 * carrying a package id, check type, price, feed id and number.
 */
using System.Threading.Tasks;
using Galralio.Core.Enums;
using Galralio.Core.Models;

namespace Galralio.Core.Navigation.Parameters;

public abstract class BasePurchaseNavParam : INavigationParameter
{
    /// <summary>
    /// Defaults to null, in which case there is no task for the caller to await.
    /// </summary>
    protected BasePurchaseNavParam(TaskCompletionSource<PurchaseResult> makePaymentTcs = null)
    {
        MakePaymentTcs = makePaymentTcs;
    }

    public TaskCompletionSource<PurchaseResult> MakePaymentTcs { get; }
}

public class RechargeBalanceNavParam : BasePurchaseNavParam
{
    /// <summary>
    /// Always passes null to the base, so recharge parameters never carry a completion source.
    /// </summary>
    public RechargeBalanceNavParam() : base()
    {
    }
}

public class PurchaseByTemplateNavParam : BasePurchaseNavParam
{
    public PurchaseByTemplateNavParam(int templateId, TaskCompletionSource<PurchaseResult> makePaymentTcs = null) : base(makePaymentTcs)
    {
        TemplateId = templateId;
    }

    public int TemplateId { get; }
}

public class PurchaseAutotekaCheckNavParam : BasePurchaseNavParam
{
    public PurchaseAutotekaCheckNavParam(int? autotekaPackageId, AutotekaCheckType checkType, int checkPrice, int? feedId, string number, TaskCompletionSource<PurchaseResult> makePaymentTcs = null) : base(makePaymentTcs)
    {
        AutotekaPackageId = autotekaPackageId;
        CheckType = checkType;
        CheckPrice = checkPrice;
        FeedId = feedId;
        Number = number;
    }

    /// <summary>
    /// The parameterless form leaves every property at its default: null ids and number, zero price
    /// and the enum's default check type.
    /// </summary>
    public PurchaseAutotekaCheckNavParam() : base()
    {
        
    }

    public int? AutotekaPackageId { get; }

    public AutotekaCheckType CheckType { get; }

    public int CheckPrice { get; }

    public int? FeedId { get; }

    public string Number { get; }
}
