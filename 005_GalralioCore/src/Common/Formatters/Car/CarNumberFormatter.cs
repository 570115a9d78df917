/*
 * Each concrete formatter gives CarNumberFormatter a character filter and a maximum length. Format
 * upper-cases the new text, drops the characters the filter rejects, and truncates the rest. It
 * places the cursor after the typed text, moved left by the number of rejected characters before
 * that point, and always asks for the default keyboard.
 */
using System;
using System.Linq;
using Galralio.Core.Common.Formatters.Base;
using Galralio.Core.Common.Inputs.Keyboard;
using Galralio.Core.Common.Inputs.Validators.Car;

namespace Galralio.Core.Common.Formatters.Car
{
    /// <summary>
    /// Car number input (VIN, registration or body number): upper case, only the characters the
    /// matching validator takes, cut to its longest length. The cursor stays after the edit.
    /// </summary>
    public abstract class CarNumberFormatter : ITextFormatter
    {
        private readonly Func<char, bool> _isAllowed;
        private readonly int _maxLength;

        protected CarNumberFormatter(Func<char, bool> isAllowed, int maxLength)
        {
            _isAllowed = isAllowed;
            _maxLength = maxLength;
        }

        /// <summary>
        /// The check runs after upper-casing, so lower-case Latin letters pass. Letters of other
        /// alphabets never pass.
        /// </summary>
        protected static bool IsLatinOrDigit(char c) => c is >= 'A' and <= 'Z' or >= '0' and <= '9';

        public TextFormatterResult Format(TextFormatterRequest request)
        {
            // Filtering comes before truncation, so dropped characters do not count toward the
            // maximum length.
            var text = new string(request.NewText.ToUpperInvariant().Where(_isAllowed).Take(_maxLength).ToArray());
            // This is the index in the unformatted text just past the inserted text.
            var typedEnd = request.ReplacementRange.Start.Value + request.ReplacementText.Length;
            // Example: pasting "ab-1" at 0 into a VIN field gives typedEnd 4. The hyphen is
            // rejected, so removed is 1, the text becomes "AB1" and the cursor goes to 3.
            var removed = request.NewText.Take(typedEnd).Count(c => !_isAllowed(char.ToUpperInvariant(c)));
            // The clamp keeps the cursor inside the truncated text when a paste runs past the
            // maximum length.
            var position = Math.Max(0, Math.Min(text.Length, typedEnd - removed));
            return new TextFormatterResult(text, null, position, new HKeyboard(HKeyboardType.Default));
        }
    }

    public class VinNumberFormatter : CarNumberFormatter
    {
        public VinNumberFormatter() : base(IsLatinOrDigit, VinNumberValidator.VinNumberLength) { }
    }

    public class RegNumberFormatter : CarNumberFormatter
    {
        public RegNumberFormatter() : base(IsLatinOrDigit, RegNumberValidator.RegNumberMaxLength) { }
    }

    public class BodyNumberFormatter : CarNumberFormatter
    {
        /// <summary>
        /// Body numbers also allow the hyphen, and use the VIN length as their limit.
        /// </summary>
        public BodyNumberFormatter() : base(c => IsLatinOrDigit(c) || c == '-', VinNumberValidator.VinNumberLength) { }
    }

    public class VinRegFormatter : CarNumberFormatter
    {
        /// <summary>
        /// The combined inputs all use the VIN length as their limit. Those that accept body
        /// numbers also allow the hyphen.
        /// </summary>
        public VinRegFormatter() : base(IsLatinOrDigit, VinNumberValidator.VinNumberLength) { }
    }

    public class VinBodyFormatter : CarNumberFormatter
    {
        public VinBodyFormatter() : base(c => IsLatinOrDigit(c) || c == '-', VinNumberValidator.VinNumberLength) { }
    }

    public class VinRegBodyFormatter : CarNumberFormatter
    {
        public VinRegBodyFormatter() : base(c => IsLatinOrDigit(c) || c == '-', VinNumberValidator.VinNumberLength) { }
    }
}
