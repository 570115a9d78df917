/*
 * Builds the call-back sheet in code: a title, a message, a phone field, up to three buttons and a
 * privacy-policy line, all bound to the view model. The title, message and buttons show or hide
 * through the IsNotNullOrEmptyString converter applied to their texts. Every style, colour and
 * converter is read through GetResource, so the page resources added first are visible to the
 * later steps.
 */
using Galralio.Core.Common.Formatters;
using Galralio.Core.Common.Inputs.Keyboard;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Views.Base.Overlay;
using Galralio.Views.Controls.UiKit.Buttons;
using Galralio.Views.Controls.UiKit.Buttons.Base;
using Galralio.Views.Controls.UiKit.Inputs.Fields;
using Galralio.Views.Controls.UiKit.Inputs.Fields.Base;
using Galralio.Views.Converters;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using TextAlignmentConverter = Galralio.Views.Converters.TextAlignmentConverter;

namespace Galralio.Views.Pages.Tariffs
{
    public partial class ReturnCallBackdropPage : OverlayView<ReturnCallBackdropPageViewModel>
    {
        /// <summary>
        /// Kept as fields because the next button's margin is bound to this one's IsVisible, so the
        /// top 32 margin moves down to whichever button shows first.
        /// </summary>
        private HTextButton PrimaryButton;
        private HTextButton SecondaryButton;


        /// <summary>
        /// Builds the sheet in code; page resources must be added before any GetResource call reads
        /// them.
        /// </summary>
        private void InitializeComponent()
        {
            var buttonWithMargin = new Thickness(0, 32, 0, 0);
            var buttonWithoutMargin = new Thickness(0);

            var resources = new ResourceDictionary();
            Resources = resources;
            resources.Add("ButtonWithMargin", buttonWithMargin);
            resources.Add("ButtonWithoutMargin", buttonWithoutMargin);
            resources.Add("TextAlignmentConverter", new TextAlignmentConverter());
            resources.Add("MarginConverterParameter", new BoolToThicknessParameter
            {
                TrueValue = buttonWithoutMargin,
                FalseThickness = buttonWithMargin
            });

            RemoveOnHide = true;
            NeedMeasureInvalidatedWithChild = true;

            SetValue(OptionsProperty, new OverlayOptions
            {
                DefaultEdgeMargin = true,
                IgnoreSafeArea = false,
                Pan = new OverlayPanLayerOptions
                {
                    YCorrection = -35,
                    Intentions =
                    {
                        new OverlayPanIntentionOption
                        {
                            Intention = PanIntention.Down,
                            Threshold = 70,
                            Action = PanAction.Hide
                        }
                    },
                    Zones = { new Rectangle(0, 0, 1, 140) }
                }
            });

            var content = new StackLayout
            {
                Spacing = 8,
                Margin = new Thickness(16, 5, 16, 20)
            };

            var title = new Label
            {
                Style = (Style)GetResource("TitleMedium"),
                LineBreakMode = LineBreakMode.WordWrap,
                Margin = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            title.SetBinding(Label.HorizontalTextAlignmentProperty,
                new Binding(nameof(ReturnCallBackdropPageViewModel.TitleAlignment),
                    converter: (IValueConverter)GetResource("TextAlignmentConverter")));
            title.TextColor = (Color)GetResource("TextPrimary");
            title.SetBinding(IsVisibleProperty,
                new Binding(nameof(ReturnCallBackdropPageViewModel.Title), BindingMode.OneTime,
                    (IValueConverter)GetResource("IsNotNullOrEmptyString")));
            title.SetBinding(Label.TextProperty,
                new Binding(nameof(ReturnCallBackdropPageViewModel.Title), BindingMode.OneWay));
            content.Children.Add(title);

            var message = new Label
            {
                Style = (Style)GetResource("BodyLarge"),
                Margin = new Thickness(0, 5, 0, 0),
                LineHeight = (double)GetResource("SparceLineHeight"),
                TextColor = (Color)GetResource("TextPrimary")
            };
            message.SetBinding(IsVisibleProperty,
                new Binding(nameof(ReturnCallBackdropPageViewModel.Message), BindingMode.OneTime,
                    (IValueConverter)GetResource("IsNotNullOrEmptyString")));
            message.SetBinding(Label.TextProperty,
                new Binding(nameof(ReturnCallBackdropPageViewModel.Message), BindingMode.OneWay));
            content.Children.Add(message);

            var phoneField = new HEntryField
            {
                Style = (Style)GetResource("HPrimaryEntryFieldStyle")
            };
            phoneField.SetBinding(IsVisibleProperty,
                new Binding(nameof(ReturnCallBackdropPageViewModel.IsSecondInfoVisible),
                    converter: (IValueConverter)GetResource("InverseBool")));
            phoneField.SetValue(HEntryField.TitleProperty, "Номер телефона");
            phoneField.TitleTextColor = (Color)GetResource("TextSecondary");
            phoneField.TextColor = (Color)GetResource("TextPrimary");
            phoneField.SetBinding(HFieldBase.InputEntityProperty,
                new Binding(nameof(ReturnCallBackdropPageViewModel.Phone)));
            phoneField.Margin = new Thickness(0, 12, 0, 0);
            phoneField.SetValue(HFieldBase.ReturnTypeProperty, ReturnType.Next);
            phoneField.SetValue(HEntryField.TextContentTypeProperty, HTextContentType.TelephoneNumber);
            phoneField.SetValue(HEntryField.TrailingProperty, HEntryFieldTrailingOptions.CheckmarkIfValid);
            phoneField.SetValue(HEntryField.KeyboardProperty, HKeyboardType.Phone);
            phoneField.SetValue(HEntryField.FormatterProperty, new PhoneTextFormatter());
            content.Children.Add(phoneField);

            PrimaryButton = new HTextButton
            {
                StyleId = "PrimaryButton",
                Style = (Style)GetResource("MasterPrimaryHTextButtonStyle"),
                HeightRequest = 56,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = (Thickness)GetResource("ButtonWithMargin")
            };
            PrimaryButton.SetBinding(HTextButton.TextProperty,
                new Binding(nameof(ReturnCallBackdropPageViewModel.PrimaryText), BindingMode.OneWay));
            PrimaryButton.Color = (Color)GetResource("BgControlMasterPrimary");
            PrimaryButton.SetBinding(IsVisibleProperty,
                new Binding(nameof(ReturnCallBackdropPageViewModel.PrimaryText), BindingMode.OneWay,
                    (IValueConverter)GetResource("IsNotNullOrEmptyString")));
            PrimaryButton.SetBinding(HButtonBase.CommandProperty,
                new Binding(nameof(ReturnCallBackdropPageViewModel.FirstButtonCommand), BindingMode.OneWay));
            content.Children.Add(PrimaryButton);

            SecondaryButton = new HTextButton
            {
                StyleId = "SecondaryButton",
                Style = (Style)GetResource("MasterSecondaryHTextButtonStyle"),
                HeightRequest = 56,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            SecondaryButton.SetBinding(MarginProperty,
                new Binding(nameof(VisualElement.IsVisible),
                    converter: (IValueConverter)GetResource("BoolToObject"),
                    converterParameter: GetResource("MarginConverterParameter"),
                    source: PrimaryButton));
            SecondaryButton.SetBinding(HTextButton.TextProperty,
                new Binding(nameof(ReturnCallBackdropPageViewModel.SecondaryText), BindingMode.OneWay));
            SecondaryButton.SetBinding(IsVisibleProperty,
                new Binding(nameof(ReturnCallBackdropPageViewModel.SecondaryText), BindingMode.OneWay,
                    (IValueConverter)GetResource("IsNotNullOrEmptyString")));
            SecondaryButton.SetBinding(HButtonBase.CommandProperty,
                new Binding(nameof(ReturnCallBackdropPageViewModel.SecondaryCommand), BindingMode.OneWay));
            content.Children.Add(SecondaryButton);

            var thirdButton = new HTextButton
            {
                Style = (Style)GetResource("MasterSecondaryHTextButtonStyle"),
                HeightRequest = 56,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            thirdButton.SetBinding(MarginProperty,
                new Binding(nameof(VisualElement.IsVisible),
                    converter: (IValueConverter)GetResource("BoolToObject"),
                    converterParameter: GetResource("MarginConverterParameter"),
                    source: SecondaryButton));
            thirdButton.SetBinding(HTextButton.TextProperty,
                new Binding(nameof(ReturnCallBackdropPageViewModel.ThirdText), BindingMode.OneWay));
            thirdButton.SetBinding(IsVisibleProperty,
                new Binding(nameof(ReturnCallBackdropPageViewModel.ThirdText), BindingMode.OneWay,
                    (IValueConverter)GetResource("IsNotNullOrEmptyString")));
            thirdButton.SetBinding(HButtonBase.CommandProperty,
                new Binding(nameof(ReturnCallBackdropPageViewModel.ThirdCommand), BindingMode.OneWay));
            content.Children.Add(thirdButton);

            var agreement = new FlexLayout
            {
                Margin = new Thickness(16, 4, 16, 0)
            };
            agreement.SetBinding(IsVisibleProperty,
                new Binding(nameof(ReturnCallBackdropPageViewModel.IsSecondInfoVisible),
                    converter: (IValueConverter)GetResource("InverseBool")));
            agreement.AlignContent = FlexAlignContent.Center;
            agreement.Wrap = FlexWrap.Wrap;
            agreement.JustifyContent = FlexJustify.Center;
            agreement.AlignItems = FlexAlignItems.Center;
            agreement.VerticalOptions = LayoutOptions.End;
            agreement.Direction = FlexDirection.Row;

            var agreementText = new Label
            {
                Style = (Style)GetResource("CaptionLabelStyle"),
                HorizontalTextAlignment = TextAlignment.Center,
                Text = "Нажимая кнопку, вы соглашаетесь ",
                TextColor = (Color)GetResource("TextSecondary"),
                LineBreakMode = LineBreakMode.NoWrap
            };
            agreement.Children.Add(agreementText);

            var privacyLink = new Label
            {
                Style = (Style)GetResource("CaptionLabelStyle")
            };
            privacyLink.SetBinding(TouchEffect.CommandProperty,
                new Binding(nameof(ReturnCallBackdropPageViewModel.OpenPrivacyPolicyCommand)));
            privacyLink.HorizontalTextAlignment = TextAlignment.Center;
            privacyLink.InputTransparent = false;
            privacyLink.TextDecorations = TextDecorations.Underline;
            privacyLink.LineBreakMode = LineBreakMode.WordWrap;
            privacyLink.TextColor = (Color)GetResource("TextSecondary");
            privacyLink.Text = "с политикой конфиденциальности";
            agreement.Children.Add(privacyLink);

            content.Children.Add(agreement);

            SetValue(OverlayContentProperty, content);
        }

        /// <summary>
        /// Looks in the page's own Resources first, then in the application's, and throws
        /// KeyNotFoundException carrying the key if neither has it. Keys this page never adds, such
        /// as InverseBool or BoolToObject, therefore come from application resources.
        /// </summary>
        private object GetResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;

            return Application.Current.Resources.TryGetValue(key, out value) ? value : throw new System.Collections.Generic.KeyNotFoundException(key);
        }
    }
}
