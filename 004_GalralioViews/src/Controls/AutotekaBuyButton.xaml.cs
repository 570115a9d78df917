/*
 * Drives a purchase button whose title, description, price label, icon and background all come
 * from bindable properties. Text and Description are copied straight into their labels. The other
 * six properties each feed one shared redraw, UpdPrice, which rebuilds the price label, icon and
 * background from all six values at once. Because each change handler passes the value that just
 * changed and reads the current values of the rest, the result does not depend on the order in
 * which bindings set them.
 */
using System.Diagnostics.CodeAnalysis;
using Galralio.Core.Common;
using Galralio.Extensions.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Galralio.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AutotekaBuyButton
    {
        #region Properties

        /// <summary>
        /// Each property is registered with a change callback chosen by the lambda, and with
        /// OneTime as its default binding mode.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableObjectExtensions.Create<string, AutotekaBuyButton>(
            nameof(Text),
            v => v.OnTextChanged,
            defaultBindingMode: BindingMode.OneTime
        );

        public static readonly BindableProperty DescriptionProperty = BindableObjectExtensions.Create<string, AutotekaBuyButton>(
            nameof(Description),
            v => v.OnDescriptionChanged,
            defaultBindingMode: BindingMode.OneTime
        );

        public static readonly BindableProperty PriceProperty = BindableObjectExtensions.Create<string, AutotekaBuyButton>(
            nameof(Price),
            v => v.OnPriceChanged,
            defaultBindingMode: BindingMode.OneTime
        );

        public static readonly BindableProperty DefaultColorProperty = BindableObjectExtensions.Create<Color, AutotekaBuyButton>(
            nameof(DefaultColor),
            v => v.OnDefaultColorChanged,
            defaultBindingMode: BindingMode.OneTime
        );

        public static readonly BindableProperty PriceColorProperty = BindableObjectExtensions.Create<Color, AutotekaBuyButton>(
            nameof(PriceColor),
            v => v.OnPriceColorChanged,
            defaultBindingMode: BindingMode.OneTime
        );

        public static readonly BindableProperty BuyCheckForMoneyProperty = BindableObjectExtensions.Create<bool, AutotekaBuyButton>(
            nameof(BuyCheckForMoney),
            v => v.OnBuyCheckForMoneyChanged,
            defaultBindingMode: BindingMode.OneTime
        );

        public static readonly BindableProperty CanBuyCheckProperty = BindableObjectExtensions.Create<bool, AutotekaBuyButton>(
            nameof(CanBuyCheck),
            v => v.OnCanBuyCheckChanged,
            defaultBindingMode: BindingMode.OneTime
        );

        public static readonly BindableProperty HasAvailableChecksProperty = BindableObjectExtensions.Create<bool, AutotekaBuyButton>(
            nameof(HasAvailableChecks),
            v => v.OnHasAvailableChecksChanged,
            defaultBindingMode: BindingMode.OneTime
        );
        #endregion

        public AutotekaBuyButton()
        {
            InitializeComponent();
        }

        #region Setters

        public string Text
        {
            get => (string) GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public string Description
        {
            get => (string)GetValue(DescriptionProperty);
            set => SetValue(DescriptionProperty, value);
        }

        public string Price
        {
            get => (string)GetValue(PriceProperty);
            set => SetValue(PriceProperty, value);
        }

        public bool BuyCheckForMoney
        {
            get => (bool)GetValue(BuyCheckForMoneyProperty);
            set => SetValue(BuyCheckForMoneyProperty, value);
        }

        public Color DefaultColor
        {
            get => (Color)GetValue(DefaultColorProperty);
            set => SetValue(DefaultColorProperty, value);
        }

        public Color PriceColor
        {
            get => (Color)GetValue(PriceColorProperty);
            set => SetValue(PriceColorProperty, value);
        }

        public bool CanBuyCheck
        {
            get => (bool)GetValue(CanBuyCheckProperty);
            set => SetValue(CanBuyCheckProperty, value);
        }
        
        public bool HasAvailableChecks
        {
            get => (bool)GetValue(HasAvailableChecksProperty);
            set => SetValue(HasAvailableChecksProperty, value);
        }
        
        #endregion
        

        #region Events

        /// <summary>
        /// Writes the new title into TitleLabel with no further formatting.
        /// </summary>
        private void OnTextChanged(string oldvalue, string newvalue)
        {
            TitleLabel.Text = newvalue;
        }

        private void OnDescriptionChanged(string oldvalue, string newvalue)
        {
            DescriptionLabel.Text = newvalue;
        }

        /// <summary>
        /// Passes the incoming price explicitly and the other inputs through their getters, so the
        /// redraw does not depend on when the stored value is updated.
        /// </summary>
        private void OnPriceChanged(string oldvalue, string newvalue)
        {
            UpdPrice(newvalue, CanBuyCheck, BuyCheckForMoney, DefaultColor, PriceColor, HasAvailableChecks);
        }

        /// <summary>
        /// DefaultColor reaches UpdPrice as backgroundColor, which is the fill used when a check
        /// can be bought and checks are available.
        /// </summary>
        private void OnDefaultColorChanged(Color oldvalue, Color newvalue)
        {
            UpdPrice(Price, CanBuyCheck, BuyCheckForMoney, newvalue, PriceColor, HasAvailableChecks);
        }

        private void OnPriceColorChanged(Color oldvalue, Color newvalue)
        {
            UpdPrice(Price, CanBuyCheck, BuyCheckForMoney, DefaultColor, newvalue, HasAvailableChecks);
        }

        private void OnBuyCheckForMoneyChanged(bool oldvalue, bool newvalue)
        {
            UpdPrice(Price, CanBuyCheck, newvalue, DefaultColor, PriceColor, HasAvailableChecks);
        }

        private void OnCanBuyCheckChanged(bool oldvalue, bool newvalue)
        {
            UpdPrice(Price, newvalue, BuyCheckForMoney, DefaultColor, PriceColor, HasAvailableChecks);
        }

        /// <summary>
        /// Has no visible effect unless CanBuyCheck is true, since UpdPrice ignores
        /// hasAvailableChecks in the other case.
        /// </summary>
        private void OnHasAvailableChecksChanged(bool oldvalue, bool newvalue)
        {
            UpdPrice(Price, CanBuyCheck, BuyCheckForMoney, DefaultColor, PriceColor, newvalue);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Derives every state-dependent visual from the same six inputs, so any one of the six
        /// change handlers repaints the whole button consistently.
        /// </summary>
        private void UpdPrice(string price, bool canBuyCheck, bool buyCheckForMoney,
            Color backgroundColor, Color priceColor, bool hasAvailableChecks)
        {
            // When a check cannot be bought, the price label is hidden while its text and colour
            // are still assigned.
            PriceLabel.IsVisible = canBuyCheck;
            // The price string is shown only for a paid purchase; otherwise the literal "1" is
            // shown. For example, canBuyCheck=true and buyCheckForMoney=false show "1" in
            // priceColor.
            PriceLabel.Text = canBuyCheck && buyCheckForMoney ? price : "1";
            PriceLabel.TextColor = canBuyCheck && buyCheckForMoney ? CoreColors.TextPrimary : priceColor;
            // The icon follows the same colour rule as the price label, so the two always match.
            IconLabel.TextColor = canBuyCheck && buyCheckForMoney ? CoreColors.TextPrimary : priceColor;
            // The fill falls back to CoreColors.BgControlDefault when either flag is false. For
            // example, canBuyCheck=true and hasAvailableChecks=false gives the default fill even
            // when DefaultColor is set.
            BackgroundColor = (!canBuyCheck || !hasAvailableChecks) ? CoreColors.BgControlDefault : backgroundColor;
            // Chooses among three icon states: no glyph for a paid purchase, one glyph for a
            // non-paid purchase, and another glyph when no check can be bought.
            IconLabel.Text = canBuyCheck ? buyCheckForMoney ? null : "\ue83d" : "\ue8ba";
        }
        #endregion
    }
}
