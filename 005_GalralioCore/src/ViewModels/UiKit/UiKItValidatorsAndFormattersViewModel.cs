/*
 * Builds a fixed demo list that pairs each kind of input with a title, a validating text input and
 * an optional formatter, so a UI kit page can show them side by side. Each item wraps a new
 * validator in its own TextInputEntity, so no two items share input state. Two entries pass a null
 * formatter, so anything reading Formatter has to handle null.
 */
using Galralio.Core.Common.Formatters;
using Galralio.Core.Common.Formatters.Base;
using Galralio.Core.Common.Inputs;
using Galralio.Core.Common.Inputs.Validators;
using Galralio.Core.ViewModels.Base;

using Galralio.Core.Common.Formatters.Car;

namespace Galralio.Core.ViewModels.UiKit
{
    public class UiKItValidatorsAndFormattersViewModel : BasePageViewModel
    {
        /// <summary>
        /// The property initializer creates this array once per instance, and the getter returns
        /// that same array every time, although its elements can still be replaced by index. The
        /// bank card mask has 19 X slots (four groups of 4 and one of 3), with X set as the
        /// unmasked placeholder character. The CVV formatter caps the length at 4.
        /// </summary>
        public UiKItValidatorItem[] Items { get; } = new[]
        {
            new UiKItValidatorItem("VIN / Госномер / Номер кузова", new TextInputEntity(new Galralio.Core.Common.Inputs.Validators.Car.VinOrRegOrBodyNumberValidator()), new VinRegBodyFormatter()),
            new UiKItValidatorItem("VIN / Госномер", new TextInputEntity(new Galralio.Core.Common.Inputs.Validators.Car.VinOrRegNumberValidator()), new VinRegFormatter()),
            new UiKItValidatorItem("VIN / Номер кузова", new TextInputEntity(new Galralio.Core.Common.Inputs.Validators.Car.VinOrBodyNumberValidator()), new VinBodyFormatter()),
            new UiKItValidatorItem("VIN", new TextInputEntity(new Galralio.Core.Common.Inputs.Validators.Car.VinNumberValidator()), new VinNumberFormatter()),
            new UiKItValidatorItem("Госномер", new TextInputEntity(new Galralio.Core.Common.Inputs.Validators.Car.RegNumberValidator()), new RegNumberFormatter()),
            new UiKItValidatorItem("Номер кузова", new TextInputEntity(new Galralio.Core.Common.Inputs.Validators.Car.BodyNumberValidator()), new BodyNumberFormatter()),
            new UiKItValidatorItem("Банковская карта", new TextInputEntity(new Galralio.Core.Common.Inputs.Validators.BankCardNumberValidator()), new DigitsMaskFormatter {Mask = "XXXX XXXX XXXX XXXX XXX", UnMaskedCharacter = 'X'}),
            new UiKItValidatorItem("Дата действия карты", new TextInputEntity(new Galralio.Core.Common.Inputs.Validators.BankCardExpDateValidator()), new BankCardDateFormatter()),
            new UiKItValidatorItem("CVV", new TextInputEntity(new Galralio.Core.Common.Inputs.Validators.BankCardCVVValidator()), new LengthFormatter { Max = 4 }),
            new UiKItValidatorItem("E-mail", new TextInputEntity(new Galralio.Core.Common.Inputs.Validators.EmailValidator()), null),
            new UiKItValidatorItem("Hex Color", new TextInputEntity(new Galralio.Core.Common.Inputs.Validators.HexColorValidator()), null),
            new UiKItValidatorItem("Телефон", new TextInputEntity(new Galralio.Core.Common.Inputs.Validators.PhoneValidator()), new PhoneTextFormatter()),
            new UiKItValidatorItem("Цена", new TextInputEntity(new IntOrEmptyValidator()), new PriceFormatter { AddCurrencySymbol = true })
        };
    }

    /// <summary>
    /// Immutable holder: all three values are set once in the constructor and exposed only through
    /// get-only properties.
    /// </summary>
    public class UiKItValidatorItem
    {
        /// <summary>
        /// No argument is checked. The formatter may be null, as it is for the e-mail and hex
        /// colour entries.
        /// </summary>
        public UiKItValidatorItem(string title, TextInputEntity inputEntity, ITextFormatter formatter)
        {
            Title = title;
            InputEntity = inputEntity;
            Formatter = formatter;
        }

        public string Title { get; }
        public TextInputEntity InputEntity { get; }
        /// <summary>
        /// Null for entries that have no formatting, so callers get null here rather than a
        /// formatter that does nothing.
        /// </summary>
        public ITextFormatter Formatter { get; }
    }
}
