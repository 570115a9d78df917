/*
 * Base view model for payment pages. A subclass supplies the purchase request, and
 * GetPaymentInfoAsync fetches the payment method and attention tabs for it. BuyAsync then routes
 * to web-view or bank-card payment according to Info.Method. GetPaymentInfoAsync must run before
 * BuyAsync, because BuyAsync reads the Request and Info it sets. Outcomes reach whoever opened the
 * page through the completion source taken from the navigation parameter. That source is completed
 * on a web-view response or with null on close, and is passed to the success alert and the 3-D
 * Secure page.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Inputs;
using Galralio.Core.Enums;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Payment;
using Galralio.Core.Models;
using Galralio.Core.Models.RestRequests.Payment;
using Galralio.Core.Models.RestResponses.Payment;
using Galralio.Core.Navigation;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Purchase
{
    public abstract class PurchaseBasePageVM<T> : BasePurchaseBankCardPageVM<T>, IPurchaseBasePageVM
        where T: BasePurchaseNavParam
    {
        private readonly IPaymentManager _paymentManager;

        [Reactive] public AttentionPayDto[] AttentionInfos { get; private set; }
        public ICommand BuyCommand { get; protected set; }
        public ICommand OpenAttentionCommand { get; }
        public GetPaymentInfoResponse Info { get; set; }
        public IPurchaseData Request { get; set; }
        public abstract string Title { get; }
        public string Message { get; set; }
        /// <summary>
        /// Owned by the caller that opened the page. It is null when the parameter or its
        /// MakePaymentTcs is null, and then every ?. completion below is skipped.
        /// </summary>
        private TaskCompletionSource<PurchaseResult> _tcs;

        protected PurchaseBasePageVM(IPaymentManager paymentManager)
        {
            _paymentManager = paymentManager;

            OpenAttentionCommand = this.CreateCommandFromTask<AttentionPayDto>(OpenAttention);
        }
        
        public override void Prepare(T param)
        {
            // Only the completion source is taken here; subclasses read the other parameter fields
            // before calling this.
            _tcs = param?.MakePaymentTcs;
        }

        public async Task GetPaymentInfoAsync()
        {
            // Request is rebuilt on every call so it reflects current inputs such as the balance
            // or promo code choice. A null Info leaves AttentionInfos empty rather than null.
            Request = GetMakePaymentRequest();
            (Info, Message) = await _paymentManager.GetPaymentInfoAsync(new GetPaymentInfoRequest(Request));
            
            AttentionInfos = Info?.Tabs ?? Array.Empty<AttentionPayDto>();
        }

        protected override Task CloseAsync()
        {
            // Completing with null tells the awaiting caller the page closed without a result.
            // TrySetResult has no effect if a web-view payment already set one.
            _tcs?.TrySetResult(null);

            return base.CloseAsync();
        }

        protected abstract IPurchaseData GetMakePaymentRequest();

        protected virtual async Task<bool> BuyAsync()
        {
            SendBuyAnalytics(Request);

            // Any other method, including when Info is null, shows the error overlay with the
            // server message and yields false.
            var success = await (Info?.Method switch
            {
                Enums.PaymentMethodEnum.WebView => PayFromWebView(Request, Info),
                Enums.PaymentMethodEnum.BankCard=> PayFromBankCardAsync(),
                _ => AlertError(Message)
            });
            
            return success;
        }

        /// <summary>
        /// With no arguments, as BuyAsync calls it, cardData stays null and the method returns
        /// false. Overrides pass in the card, email and card-list inputs.
        /// </summary>
        protected virtual async Task<bool> PayFromBankCardAsync(
            SavedPaymentCardData savedCard = null,
            PaymentCardVM newCard = null,
            InputEntity<string> email = null,
            SavedPaymentCardData[] cards = null)
        {
            if (Request is BuyData buyData)
            {
                ClickstreamProvider.Instance.Send(new LorvitraPaymentWidgetPaybuttonV4(
                    hasSavedCards: savedCard != null,
                    lorvitraCheckSwitch: buyData.TariffData?.CheckSwitch,
                    lorvitraChecksCount: buyData.TariffData?.ChecksCount,
                    lorvitraEarlyAccessAllRegions: buyData.TariffData?.EarlyAccessAllRegions,
                    lorvitraEarlyAccessSwitch: buyData.TariffData?.EarlyAccessSwitch,
                    regionId: buyData.TariffData?.RegionId,
                    saveCardEnabled: newCard?.SaveCard,
                    tariffId: buyData.TariffData?.TariffId));
            }
            
            BaseBankCardData cardData = null;
            // Validation is requested on both inputs before any branch is chosen.
            newCard?.Form.RequestValidation();
            email?.RequestValidation();

            // A valid new card takes precedence over a saved card, and both require a valid email.
            // If neither holds, nothing is sent and false is returned.
            if (newCard is {Form: {IsValid: true}} && email?.Validate()?.IsValid == true)
            {
                cardData = new CryptogramBankCardData(
                    email.Value, 
                    newCard.SaveCard,
                    newCard.ToCloudPaymentsCryptogram());
            }
            else if (savedCard != null && email?.Validate()?.IsValid == true)
            {
                cardData = new BankCardData(email.Value, savedCard.Id);
            }

            if (cardData == null)
            {
                return false;
            }

            ClickstreamProvider.Instance.Send(new LorvitraPaymentWidgetPaybuttonV1(
                hasSavedCards: cards.NotNullAndAny(),
                saveCardEnabled: newCard?.SaveCard));
            
            var (response, message) = await _paymentManager.MakePaymentBankCardsAsync(
                new MakePaymentBankCardRequest(Request, cardData));

            // Either success flag counts. The success alert here receives the completion source.
            if (response?.WasSuccessfullyPaid == true || response?.Data?.Success == true)
            {
                await AlertSuccess(new PurchaseResult(response), _paymentManager, _tcs);
                return true;
            }

            // When the payment is neither a success nor a 3-D Secure challenge, the error overlay
            // appears only for a null response or one without data. A failed response that carries
            // data returns false silently.
            if (!Need3DSecure(response?.Data))
            {
                if (response is not { HasData: true })
                {
                    await AlertError(message);
                }
       
                return false;
            }

            // The encoded form body, ACS URL, term URL and completion source are handed to the 3-D
            // Secure page. False is returned because the payment is not confirmed at this point.
            var byteResult = Encode3DSecure(response.Data);
            await NavigationManager.Show3DSecureAsync(
                new ThreeDSecureNavParam(byteResult, response.Data.AcsUrl, response.Data.TermUrl, _tcs));
            
            return false;
        }

        private void SendBuyAnalytics(IPurchaseData data)
        {
            // A BuyTariffData request sends the tariff event, and a BuyData request sends the
            // detailed event. Other request types send nothing.
            int? tariffId = null;
            bool? hasServices = null;

            if (data is BuyTariffData tariffData)
            {
                tariffId = tariffData.TariffId;
                hasServices = tariffData.Services.NotNullAndAny();

                ClickstreamProvider.Instance.Send(new LorvitraPaymentPaybuttonV3(hasServices, tariffId, "GetPurchaseType"));
            }

            if (data is BuyData buyData)
            {
                ClickstreamProvider.Instance.Send(new LorvitraPaymentPaybuttonV5(
                    lorvitraCheckSwitch: buyData.TariffData?.CheckSwitch,
                    lorvitraChecksCount: buyData.TariffData?.ChecksCount,
                    lorvitraEarlyAccessAllRegions: buyData.TariffData?.EarlyAccessAllRegions,
                    lorvitraEarlyAccessSwitch: buyData.TariffData?.EarlyAccessSwitch,
                    regionId: buyData.TariffData?.RegionId,
                    tariffId: buyData.TariffData?.TariffId,
                    type: "tariff"));
            }
        }

        private async Task<bool> AlertError(string message = null)
        {
            await NavigationManager.ShowSuccessStatusOverlayAsync(
                new SuccessStatusOverlayNavParam(
                    false,
                    "Не удалось совершить платеж. Попробуйте еще раз",
                    message));

            return false;
        }

        private async Task<bool> PayFromWebView(IPurchaseData data, GetPaymentInfoResponse info)
        {
            // Any non-null response completes the caller's completion source immediately, before
            // payment success is known. For this reason the success alert below is not given the
            // source.
            var (response, message) = await _paymentManager.MakePaymentWebViewAsync(new MakePaymentWebViewRequest(data));

            PurchaseResult purchaseResult = null;

            if (response != null)
            {
                purchaseResult = new PurchaseResult(response);
                _tcs?.TrySetResult(purchaseResult);
            }
            
            if (response?.WasSuccessfullyPaid == true)
            {
                if (purchaseResult != null)
                {
                    await AlertSuccess(purchaseResult, _paymentManager);
                }
                
                return true;
            }

            // A failure with no data shows the error overlay. Otherwise the payment URL opens in a
            // pushed web view without being awaited, and true means only that the page was
            // launched.
            if (response is not {HasData: true})
            {
                return await AlertError(message);
            }
                
            NavigationManager.ShowWebViewsAsync(
                Title,
                response.Data.Url,
                NavigationType.Push,
                false,
                true,
                false,
                null,
                WebViewUrlExtensions.GetPayWebViewTargetUrlActions(response.Data.Url),
                true,
                false,
                null).FireAndForget(false);
            
            return true;
        }

        private Task OpenAttention(AttentionPayDto data)
        {
            // An attention item with a blank or missing description opens nothing.
            if (string.IsNullOrWhiteSpace(data?.Description))
            {
                return Task.CompletedTask;
            }
            
            return NavigationManager.ShowPopupPageAsync(new MessageButtonBackdropPageNavigationParameter(
                "open_pay_attention", data.Subtitle, data.Description, titleAlignment: HTextAlignment.Center, textAlignment: HTextAlignment.Center),
                OverlayLayer.Page);
        }
        
        /// <summary>
        /// Requires non-null data that is not both Success false and Is3DSecure false, valid ACS
        /// and term URLs, Md above zero and a non-blank PaReq. For example, Success false with
        /// Is3DSecure true, valid URLs, Md 5 and PaReq "x" gives true. Both flags false gives false
        /// whatever the other fields hold.
        /// </summary>
        internal static bool Need3DSecure(BankCardPaymentData data) => 
            data != null && data is not {Success: false, Is3DSecure: false} &&
            StringExtensions.IsUrl(data.AcsUrl) && StringExtensions.IsUrl(data.TermUrl) &&
            data.Md > 0 && !string.IsNullOrWhiteSpace(data.PaReq);

        internal static byte[] Encode3DSecure(BankCardPaymentData data)
        {
            // Builds a form-urlencoded body. EscapeDataString keeps '&' or '=' inside PaReq or
            // TermUrl from splitting fields; for example, Md 42 becomes "MD=42".
            var stringData = $"PaReq={Uri.EscapeDataString(data.PaReq)}&" +
                             $"MD={Uri.EscapeDataString(data.Md.ToString())}&" +
                             $"TermUrl={Uri.EscapeDataString(data.TermUrl)}";

            return Encoding.UTF8.GetBytes(stringData);
        }
    }
}
