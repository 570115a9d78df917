/*
 * Builds the home page's visual tree in code, binding each part to view-model properties by name;
 * IsDemo chooses between the main content and the demo screen.
 */
using Galralio.Core.ViewModels.Home;
using Galralio.Effects;
using Galralio.Extensions;
using Galralio.Views.Base;
using Galralio.Views.Controls;
using Galralio.Views.Controls.UiKit.Buttons;
using Galralio.Views.Controls.UiKit.Buttons.Base;
using Galralio.Views.Toolbar;
using Xamarin.Forms;
using CornerRadiusEffect = Xamarin.CommunityToolkit.Effects.CornerRadiusEffect;
using TouchEffect = Xamarin.CommunityToolkit.Effects.TouchEffect;

namespace Galralio.Views.Pages.Home
{
    public partial class HomePage : ToolbarContentPage<HomePageViewModel>
    {
        /// <summary>
        /// Casts the application resource found under key to T; a missing key throws rather than
        /// yielding a default.
        /// </summary>
        private static T GetResource<T>(string key) => Application.Current.Resources.TryGetValue(key, out var value) ? (T)value : throw new System.Collections.Generic.KeyNotFoundException(key);

        /// <summary>
        /// Both VPN frames start hidden; MultiTriggers show the badge while
        /// IsForeignIpLabelExpanded is false, and the full warning while it is true.
        /// </summary>
        private void InitializeComponent()
        {
            Style = GetResource<Style>("PageStyleNew");
            AddBottomSafeArea = false;

            var shortcutIconOpacity = Device.RuntimePlatform == Device.Android ? 0.3 : 1d;

            // Toolbar
            var bellImage = new Image
            {
                Aspect = Aspect.AspectFit,
                Margin = new Thickness(8, 0),
                Source = "ic_bell"
            };
            bellImage.SetDynamicResource(IconTintColorEffect.TintColorProperty, "TextPrimary");

            var unreadBadge = new BoxView
            {
                WidthRequest = 10,
                HeightRequest = 10,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.End,
                CornerRadius = 5,
                Margin = new Thickness(0, 16, 7, 0)
            };
            unreadBadge.SetBinding(IsVisibleProperty, "NotificationVM.HasUnreadMessages");
            unreadBadge.SetDynamicResource(BackgroundColorProperty, "BgBadgeNotifications");

            var notificationsButton = new LightGrid();
            notificationsButton.SetBinding(TouchEffect.CommandProperty, new Binding("OpenNotificationsPageCommand", BindingMode.OneTime));
            notificationsButton.SetValue(TouchEffect.NativeAnimationProperty, true);
            notificationsButton.SetBinding(IsVisibleProperty, "NotificationVM.HasNotificationHub");
            notificationsButton.SetValue(Grid.ColumnDefinitionsProperty, new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = 38 }
            });
            notificationsButton.SetValue(Automation.IdNameProperty, "btnNotifications");
            notificationsButton.Children.Add(bellImage);
            notificationsButton.Children.Add(unreadBadge);

            var settingsLabel = new Label
            {
                Style = GetResource<Style>("ToolbarButtonLabel"),
                Text = "\uE85C"
            };
            settingsLabel.SetDynamicResource(Label.TextColorProperty, "TextPrimary");

            var settingsButton = new ContentView { Content = settingsLabel };
            settingsButton.SetValue(TouchEffect.NativeAnimationProperty, true);
            settingsButton.SetBinding(TouchEffect.CommandProperty, new Binding("OpenSettingsPageCommand", BindingMode.OneTime));
            settingsButton.SetValue(Automation.IdNameProperty, "btnSettings");

            var toolbarButtons = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                Children = { notificationsButton, settingsButton }
            };

            var toolbar = new DefaultToolbar();
            toolbar.SetBinding(IsVisibleProperty, new Binding("IsDemo", converter: GetResource<IValueConverter>("InverseBool")));
            toolbar.SetValue(DefaultToolbar.TitleProperty, "Главная");
            toolbar.SetDynamicResource(DefaultToolbar.TitleAndButtonColorProperty, "TextPrimary");
            toolbar.SetValue(DefaultToolbar.TailingContentProperty, toolbarButtons);
            SetValue(ToolbarProperty, toolbar);

            // Stories
            var storiesLayout = new LazyBindableStackLayout
            {
                Margin = new Thickness(13, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            storiesLayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("Stories", BindingMode.OneWay));
            storiesLayout.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);
            storiesLayout.SetValue(StackLayout.SpacingProperty, 2d);
            BindableLayout.SetItemTemplate(storiesLayout, new DataTemplate(LoadStoryItemTemplate));

            var storiesScrollView = new ScrollView
            {
                Margin = new Thickness(0, 0, 0, 13),
                Orientation = ScrollOrientation.Horizontal,
                HeightRequest = 86,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                Content = storiesLayout
            };
            Grid.SetRow(storiesScrollView, 1);
            storiesScrollView.SetBinding(IsVisibleProperty, new Binding("HasStories", BindingMode.OneWay));
            storiesScrollView.SetValue(Automation.IdNameProperty, "scrollViewStories");

            // Tariff
            var tariffView = new HomePageTariffView
            {
                Margin = new Thickness(16, 0),
                HeightRequest = 74
            };
            Grid.SetRow(tariffView, 2);
            tariffView.SetValue(CornerRadiusEffect.CornerRadiusProperty, new CornerRadius(16));
            tariffView.SetBinding(BindingContextProperty, new Binding("TariffSection", BindingMode.OneTime));
            tariffView.SetValue(Automation.IdNameProperty, "homePageTariffView");

            // Training shortcut
            var trainingImage = new Image
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Aspect = Aspect.AspectFit,
                Opacity = shortcutIconOpacity
            };
            Grid.SetColumn(trainingImage, 1);
            trainingImage.SetBinding(Image.SourceProperty, "TariffSection.CurrentIconNewbie");

            var trainingLabel = new Label
            {
                Style = GetResource<Style>("LabelMedium"),
                Margin = new Thickness(16, 0, 0, 0),
                LineBreakMode = LineBreakMode.WordWrap,
                Text = "Обучение \nдля\u00A0новичков"
            };
            Grid.SetColumn(trainingLabel, 0);
            Grid.SetColumnSpan(trainingLabel, 2);
            trainingLabel.SetBinding(Label.TextColorProperty, "TariffSection.CurrentTariffTextColor");

            var trainingButton = new LightGrid { Padding = new Thickness(0) };
            Grid.SetColumn(trainingButton, 0);
            trainingButton.SetBinding(BorderEffect.BackgroundContentColorProperty, new Binding("TariffSection.CurrentTariffColor", BindingMode.OneWay));
            trainingButton.SetValue(BorderEffect.BorderRadiusProperty, new CornerRadius(16));
            trainingButton.SetBinding(TouchEffect.CommandProperty, new Binding("OpenTrainingPageCommand", BindingMode.OneTime));
            trainingButton.SetValue(TouchEffect.NormalOpacityProperty, 1d);
            trainingButton.SetValue(TouchEffect.PressedOpacityProperty, 0.5);
            trainingButton.SetValue(Grid.ColumnDefinitionsProperty, new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = GridLength.Auto }
            });
            trainingButton.SetValue(Automation.IdNameProperty, "btnOpenTrainingPage");
            trainingButton.Children.Add(trainingImage);
            trainingButton.Children.Add(trainingLabel);

            // Promo codes shortcut
            var promoCodesImage = new Image
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Aspect = Aspect.AspectFit,
                Opacity = shortcutIconOpacity
            };
            Grid.SetColumn(promoCodesImage, 1);
            promoCodesImage.SetBinding(Image.SourceProperty, "TariffSection.CurrentIconPercent");

            var promoCodesLabel = new Label
            {
                Style = GetResource<Style>("LabelMedium"),
                Margin = new Thickness(16, 0, 40, 0),
                LineBreakMode = LineBreakMode.WordWrap,
                Text = "Акции и\u00A0промокоды"
            };
            Grid.SetColumn(promoCodesLabel, 0);
            Grid.SetColumnSpan(promoCodesLabel, 2);
            promoCodesLabel.SetBinding(Label.TextColorProperty, "TariffSection.CurrentTariffTextColor");

            var promoCodesButton = new LightGrid { Padding = new Thickness(0) };
            Grid.SetColumn(promoCodesButton, 1);
            promoCodesButton.SetBinding(BorderEffect.BackgroundContentColorProperty, new Binding("TariffSection.CurrentTariffColor", BindingMode.OneWay));
            promoCodesButton.SetValue(BorderEffect.BorderRadiusProperty, new CornerRadius(16));
            promoCodesButton.SetBinding(TouchEffect.CommandProperty, new Binding("OpenMyPromoCodesPageCommand", BindingMode.OneTime));
            promoCodesButton.SetValue(TouchEffect.NormalOpacityProperty, 1d);
            promoCodesButton.SetValue(TouchEffect.PressedOpacityProperty, 0.5);
            promoCodesButton.SetValue(Grid.ColumnDefinitionsProperty, new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = GridLength.Auto }
            });
            promoCodesButton.SetValue(Automation.IdNameProperty, "btnOpenMyPromoCodesPage");
            promoCodesButton.Children.Add(promoCodesImage);
            promoCodesButton.Children.Add(promoCodesLabel);

            var tariffShortcuts = new LightGrid
            {
                Margin = new Thickness(16, 0),
                HeightRequest = 74
            };
            Grid.SetRow(tariffShortcuts, 4);
            tariffShortcuts.SetValue(Grid.ColumnDefinitionsProperty, new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = GridLength.Star }
            });
            tariffShortcuts.SetValue(Grid.ColumnSpacingProperty, 8d);
            tariffShortcuts.SetBinding(IsVisibleProperty, new Binding("IsPurchaseEnable", BindingMode.OneWay));
            tariffShortcuts.Children.Add(trainingButton);
            tariffShortcuts.Children.Add(promoCodesButton);

            // Recommendations
            var recommendationsView = new RecommendationsView
            {
                Margin = new Thickness(0, 20, 0, 0)
            };
            Grid.SetRow(recommendationsView, 5);
            recommendationsView.SetBinding(RecommendationsView.ItemsSourceProperty, "RecommendedItems");
            recommendationsView.SetBinding(RecommendationsView.AllCommandProperty, "AllRecommendationsCommand");
            recommendationsView.SetBinding(RecommendationsView.MoreCommandProperty, "MoreRecommendationsCommand");
            recommendationsView.SetBinding(IsVisibleProperty, "HasRecommendations");
            recommendationsView.SetValue(Automation.IdNameProperty, "recommendationsView");

            // Widgets
            var widgetsLayout = new LazyBindableStackLayout
            {
                Margin = new Thickness(12, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            widgetsLayout.SetValue(StackLayout.SpacingProperty, 8d);
            widgetsLayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("Widgets", BindingMode.OneWay));
            widgetsLayout.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);
            BindableLayout.SetItemTemplate(widgetsLayout, CreateWidgetItemTemplate());

            var widgetsScrollView = new ScrollView
            {
                HeightRequest = 158,
                Margin = new Thickness(0, 20, 0, 0),
                Orientation = ScrollOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                Content = widgetsLayout
            };
            Grid.SetRow(widgetsScrollView, 6);
            widgetsScrollView.SetValue(Automation.IdNameProperty, "scrollViewWidgets");

            var contentGrid = new LightGrid { Margin = new Thickness(0, 0) };
            contentGrid.SetValue(Grid.RowDefinitionsProperty, new RowDefinitionCollection
            {
                new RowDefinition { Height = 5 },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = 8 },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = 12 }
            });
            contentGrid.Children.Add(storiesScrollView);
            contentGrid.Children.Add(tariffView);
            contentGrid.Children.Add(tariffShortcuts);
            contentGrid.Children.Add(recommendationsView);
            contentGrid.Children.Add(widgetsScrollView);

            var contentScrollView = new ScrollView { Content = contentGrid };
            AbsoluteLayout.SetLayoutFlags(contentScrollView, AbsoluteLayoutFlags.SizeProportional);
            AbsoluteLayout.SetLayoutBounds(contentScrollView, new Rectangle(0, 0, 1, 1));

            // VPN warning
            var vpnLabel = new Label
            {
                Style = GetResource<Style>("MainLabelStyle"),
                TextColor = GetResource<Color>("TextWarning"),
                Text = "VPN",
                FontSize = 14,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };

            var vpnBadge = new Frame
            {
                IsVisible = false,
                HeightRequest = 44,
                WidthRequest = 44,
                Margin = new Thickness(16, 6),
                CornerRadius = 22,
                HasShadow = false,
                Padding = new Thickness(0),
                BackgroundColor = GetResource<Color>("BgBaseWarning"),
                Content = vpnLabel
            };
            AbsoluteLayout.SetLayoutFlags(vpnBadge, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(vpnBadge, new Rectangle(0, 1, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            vpnBadge.SetValue(TouchEffect.PressedOpacityProperty, 0.3);
            vpnBadge.SetBinding(TouchEffect.CommandProperty, new Binding("TurnIsForeignIpLabelExpandedCommand", BindingMode.OneTime));
            vpnBadge.Triggers.Add(new MultiTrigger(typeof(Frame))
            {
                Conditions =
                {
                    new BindingCondition { Binding = new Binding("IsForeignIp"), Value = "True" },
                    new BindingCondition { Binding = new Binding("IsForeignIpLabelExpanded"), Value = "False" }
                },
                Setters = { new Setter { Property = IsVisibleProperty, Value = true } }
            });

            var vpnWarningLabel = new Label
            {
                Style = GetResource<Style>("MainLabelStyle"),
                TextColor = GetResource<Color>("TextWarning"),
                Text = "Из-за VPN могут быть ошибки — лучше \nего отключить",
                FontSize = 14
            };

            var vpnWarning = new Frame
            {
                IsVisible = false,
                Margin = new Thickness(16, 6),
                CornerRadius = 8,
                HasShadow = false,
                Padding = new Thickness(10),
                BackgroundColor = GetResource<Color>("BgBaseWarning"),
                Content = vpnWarningLabel
            };
            AbsoluteLayout.SetLayoutFlags(vpnWarning, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(vpnWarning, new Rectangle(0, 1, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            vpnWarning.SetValue(TouchEffect.PressedOpacityProperty, 0.3);
            vpnWarning.SetBinding(TouchEffect.CommandProperty, new Binding("TurnIsForeignIpLabelExpandedCommand", BindingMode.OneTime));
            vpnWarning.Triggers.Add(new MultiTrigger(typeof(Frame))
            {
                Conditions =
                {
                    new BindingCondition { Binding = new Binding("IsForeignIp"), Value = "True" },
                    new BindingCondition { Binding = new Binding("IsForeignIpLabelExpanded"), Value = "True" }
                },
                Setters = { new Setter { Property = IsVisibleProperty, Value = true } }
            });

            var mainLayout = new AbsoluteLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            mainLayout.SetBinding(IsVisibleProperty, new Binding("IsDemo", converter: GetResource<IValueConverter>("InverseBool")));
            mainLayout.Children.Add(contentScrollView);
            mainLayout.Children.Add(vpnBadge);
            mainLayout.Children.Add(vpnWarning);

            // Demo mode
            var demoImage = new Image();
            Grid.SetRow(demoImage, 0);
            demoImage.SetDynamicResource(Image.SourceProperty, "GrayCarInCircle");

            var demoTitleLabel = new Label
            {
                Style = GetResource<Style>("MainLevel2SemiBoldLabelStyle"),
                Text = "Главная",
                FontSize = 20
            };

            var demoDescriptionLabel = new Label
            {
                Style = GetResource<Style>("MainLevel3LabelStyle"),
                Text = "Чтобы читать новости и узнавать о\u00A0скидках и\u00A0акциях, надо войти в профиль",
                LineHeight = 1.3,
                FontSize = 16
            };

            var demoTextLayout = new StackLayout
            {
                Children = { demoTitleLabel, demoDescriptionLabel }
            };
            Grid.SetRow(demoTextLayout, 1);

            var authorizeButton = new HTextButton
            {
                Style = GetResource<Style>("PrimaryFilledHButtonBaseStyle")
            };
            Grid.SetRow(authorizeButton, 2);
            authorizeButton.SetValue(HTextButton.TextProperty, "Авторизоваться");
            authorizeButton.SetBinding(HButtonBase.CommandProperty, new Binding("AuthorizeCommand", BindingMode.OneTime));
            authorizeButton.SetValue(Automation.IdNameProperty, "AuthorizeCommandOnMainPage");

            var demoGrid = new LightGrid { Padding = new Thickness(16, 0, 16, 16) };
            demoGrid.SetBinding(IsVisibleProperty, "IsDemo");
            demoGrid.SetValue(Grid.RowDefinitionsProperty, new RowDefinitionCollection
            {
                new RowDefinition { Height = GridLength.Star },
                new RowDefinition { Height = 130 },
                new RowDefinition { Height = GridLength.Auto }
            });
            demoGrid.Children.Add(demoImage);
            demoGrid.Children.Add(demoTextLayout);
            demoGrid.Children.Add(authorizeButton);

            var rootGrid = new LightGrid();
            rootGrid.Children.Add(mainLayout);
            rootGrid.Children.Add(demoGrid);
            SetValue(MainContentProperty, rootGrid);
        }
    }
}
