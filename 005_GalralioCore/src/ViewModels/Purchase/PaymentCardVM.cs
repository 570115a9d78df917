/*
 * Holds a bank card entry form with validated number, expiry and CVV, and detects the card type
 * from the number. A throttled stream of the number and the form validity passes the current
 * number to the CVV validator and announces the view model through Changed.
 * ToCloudPaymentsCryptogram turns valid input into an encrypted string, and returns null whenever
 * the form is invalid or a value cannot be parsed.
 */
using System;
using System.Globalization;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Text;
using System.Windows.Input;
using Galralio.Core.Common.Inputs;
using Galralio.Core.Common.Inputs.Validators;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Base.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Purchase
{
    public class PaymentCardVM : BaseItemViewModel
    {
        /// <summary>
        /// Chosen once from the host flags. The stage flag wins over the prod flag, and any other
        /// host gets the test id.
        /// </summary>
        private readonly string _publicId;

        public InputEntity<string> Number { get; } = new InputEntity<string>(new BankCardNumberValidator());
        public InputEntity<string> ExpDateStr { get; } = new InputEntity<string>(new BankCardExpDateValidator());
        /// <summary>
        /// Built in the constructor because its validator is also kept in a local that the number
        /// subscription updates later.
        /// </summary>
        public InputEntity<string> CVV { get; }
        public InputForm Form { get; }

        [Reactive] public bool SaveCard { get; set; }

        [ObservableAsProperty] public CardType? Type { get; }

        private readonly Subject<PaymentCardVM> _changedSubject = new Subject<PaymentCardVM>();
        public IObservable<PaymentCardVM> Changed { get; }

        public ICommand SaveCardCommand { get; }

        public PaymentCardVM(ISettingsService settingsService)
        {
            _publicId = settingsService.IsStageHost
                ? "<STAGE_PUBLIC_ID>"
                : settingsService.IsProdHost
                    ? "<PROD_PUBLIC_ID>"
                    : "<TEST_PUBLIC_ID>";

            var validatorCVV = new BankCardCVVValidator();

            CVV = new InputEntity<string>(validatorCVV);

            Form = new InputForm(Number, CVV, ExpDateStr);

            // Fires when either the number or the form validity changes. After a 200 ms throttle,
            // the CVV validator receives the latest number, and listeners on Changed are told to
            // re-read the card.
            ObservableEx.CombineLatest(Number.WhenAnyValue(a => a.Value), Form.WhenAnyValue(a => a.IsValid))
                .ThrottleMs(200)
                .Subscribe(a =>
                {
                    validatorCVV.CardNumber = a.Item1;
                    _changedSubject.OnNext(this);
                })
                .DisposeWith(SubscriptionDisposables);

            // Type follows the typed number with the same 200 ms delay. It is null whenever
            // GetCardType cannot tell the type.
            this
                .WhenAnyValue(v => v.Number.Value)
                .ThrottleMs(200)
                .Select<string, CardType?>(a => a.GetCardType())
                .ToPropertyEx(this, a => a.Type)
                .DisposeWith(SubscriptionDisposables);

            // The subject is disposed together with the subscriptions. Changed exposes it
            // read-only, so outside code cannot push values into it.
            _changedSubject.DisposeWith(SubscriptionDisposables);
            Changed = _changedSubject.AsObservable();

            SaveCardCommand = this.CreateCommandFromAction(() => SaveCard = !SaveCard, null, false);
        }

        const string PublicKey = "MIIBIjANBgkqhkiG9w0BAQEFAAOCAQ8AMIIBCgKCAQEArBZ1NNjvszen6BNWsgyDUJvDUZDtvR4jKNQtEwW1iW7hqJr0TdD8hgTxw3DfH+Hi/7ZjSNdH5EfChvgVW9wtTxrvUXCOyJndReq7qNMo94lHpoSIVW82dp4rcDB4kU+q+ekh5rj9Oj6EReCTuXr3foLLBVpH0/z1vtgcCfQzsLlGkSTwgLqASTUsuzfI8viVUbxE1a+600hN0uBh/CYKoMnCp/EhxV8g7eUmNsWjZyiUrV8AA/5DgZUCB+jqGQT/Dhc8e21tAkQ3qan/jQ5i/QYocA/4jW3WQAldMLj0PA36kINEbuDKq8qRh25v+k4qyjb7Xp4W2DywmNtG3Q20MQIDAQAB";
        const string PublicKeyVersion = "04";

        public string ToCloudPaymentsCryptogram()
        {
            if (!Form.IsValid)
                return null;

            string number = Number.Value?.GetDigitsOnly();
            string cvv = CVV.Value?.GetDigitsOnly();
            // The expiry text is parsed as MMyy. A null or unparsable value makes the method
            // return null below.
            DateTime? expDate = ExpDateStr.Value?.ToDateTimeFromMMyy();

            if (number == null || cvv == null || !expDate.HasValue)
                return null;

            string month = expDate?
                .ToString("MM", CultureInfo.InvariantCulture);
            string year = expDate?
                .ToString("yy", CultureInfo.InvariantCulture);

            // The plain text joins number, year followed by month, CVV and the public id with '@'.
            // For example, number 1234567890123456, expiry 07/26 and CVV 123 give
            // "1234567890123456@2607@123@" followed by the id.
            string data = $"{number}@{year}{month}@{cvv}@{_publicId}";

            var bytes = Encoding.UTF8.GetBytes(data);
            var key = Convert.FromBase64String(PublicKey);
            var base64 = Convert.ToBase64String(HProvider.Shared.EncryptData(key, bytes));
            // The output is "01", the first six and last four digits, year, month, the key version
            // and the base64 ciphertext. The slices need a number of at least six digits, or they
            // throw.
            return "01" + number[0..6] + number[^4..] + year + month + PublicKeyVersion + base64;
        }
    }

    /// <summary>
    /// One immutable row of name and value, with a flag that asks the view to highlight it.
    /// </summary>
    public class PriceChangesItemVm
    {
        public PriceChangesItemVm(string name, string value, bool needHighlight = false)
        {
            Name = name;
            Value = value;
            NeedHighlight = needHighlight;
        }

        public string Name { get; }
        public string Value { get; }
        public bool NeedHighlight { get; }
    }
}
