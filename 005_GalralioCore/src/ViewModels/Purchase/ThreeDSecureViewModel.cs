/*
 * Completes a 3-D Secure card payment from a raw response string. The text between the first '{'
 * and the last '}' is parsed as a JSON payment result, whose success flag decides the outcome.
 * Whatever happens during parsing, the finally block switches to the main thread. On failure it
 * closes the page and shows a failure overlay; on success it passes the parsed result, the payment
 * manager and the navigation parameter's task completion source to the base success handler.
 */
using System;
using System.Text.Json;
using System.Windows.Input;
using Galralio.Core.Common.Logger;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Payment;
using Galralio.Core.Models;
using Galralio.Core.Models.RestResponses.Payment;
using Galralio.Core.Navigation.Parameters;

namespace Galralio.Core.ViewModels.Purchase
{
    public class ThreeDSecureViewModel : BasePurchaseBankCardPageVM<ThreeDSecureNavParam>
    {
        private readonly IPaymentManager _paymentManager;

        public ThreeDSecureViewModel(IPaymentManager paymentManager)
        {
            _paymentManager = paymentManager;

            Finish3DSecureCommand =
                    this.CreateCommandFromTask<string>(Finish3DSecure);
        }

        public ThreeDSecureNavParam Parameter { get; private set; }

        public ICommand Finish3DSecureCommand { get; }

        public override void Prepare(ThreeDSecureNavParam parameter)
        {
            Parameter = parameter;
        }

        private async System.Threading.Tasks.Task Finish3DSecure(string response)
        {
            var success = false;
            string msg = null;
            ThreeDSecurePayResponse result = null;

            try
            {
                if (!string.IsNullOrEmpty(response))
                {
                    var jsonStart = response.IndexOf('{');
                    if (jsonStart >= 0)
                    {
                        var jsonEnd = response.LastIndexOf('}');
                        if (jsonEnd >= 0)
                        {
                            // Example: "cb({"success":true})" yields {"success":true}. If the last
                            // '}' comes before the first '{', the slice or the parse throws and
                            // the catch leaves success false.
                            var json = response[jsonStart..(jsonEnd + 1)];
                            // Web defaults match property names case-insensitively and in
                            // camelCase, so "success" binds to Success.
                            result = JsonSerializer.Deserialize<ThreeDSecurePayResponse>(json, new JsonSerializerOptions(JsonSerializerDefaults.Web));

                            if (result != null)
                            {
                                success = result.Success;
                                msg = result.Message;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            finally
            {
                await HProvider.Shared.InvokeOnMainThreadAsync(() =>
                {
                    if (!success)
                    {
                        // msg is null when parsing failed or the response was empty, and it is
                        // passed on as is.
                        return CloseWhenError(msg);
                    }
                    else
                    {
                        return AlertSuccess(new PurchaseResult(result), _paymentManager, Parameter?.TaskCompletionSource);
                    }
                });
            }
        }

        private async System.Threading.Tasks.Task CloseWhenError(string message)
        {
            await CloseAsync();
            // The failure overlay appears only after the page has closed and 300 ms have passed.
            await System.Threading.Tasks.Task.Delay(300);
            await NavigationManager.ShowSuccessStatusOverlayAsync(new(false, "Не удалось совершить платеж. Попробуйте еще раз", message));
        }
    }
}
