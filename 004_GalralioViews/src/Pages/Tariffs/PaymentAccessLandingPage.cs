/*
 * Builds the tariff landing page: a scroll view over a black-then-surface gradient holds the
 * header, feature lists and tariff strip, under a pinned buy panel.
 */
using Galralio.Common.Helpers;
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Effects;
using Galralio.Views.Base;
using Galralio.Views.Controls;
using Galralio.Views.Controls.UiKit.Buttons;
using Galralio.Views.Controls.UiKit.Buttons.Base;
using Galralio.Views.Toolbar;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Galralio.Views.Pages.Tariffs;

public partial class PaymentAccessLandingPage : TransparentToolbarContentPage<PaymentAccessLandingPageViewModel>
{
	/// <summary>
	/// The scroll view spans both grid rows, so the tariff strip's 140-point bottom margin keeps
	/// content clear of the 140-point button row above it.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
	private void InitializeComponent()
	{
		var mainGrid = new Grid
		{
			RowDefinitions =
			{
				new RowDefinition { Height = GridLength.Star },
				new RowDefinition { Height = 140 }
			}
		};

		var scrollView = new ScrollView
		{
			VerticalScrollBarVisibility = ScrollBarVisibility.Never,
			Margin = new Thickness(0),
			Padding = new Thickness(0)
		};
		Grid.SetRowSpan(scrollView, 2);

		var content = new StackLayout
		{
			BackgroundColor = GetResource<Color>("BgBaseSurface"),
			Margin = new Thickness(0)
		};

		var buttonPanel = new Grid
		{
			VerticalOptions = LayoutOptions.End,
			RowDefinitions =
			{
				new RowDefinition { Height = 16 },
				new RowDefinition { Height = 56 },
				new RowDefinition { Height = Device.RuntimePlatform == Device.iOS ? 12 : 20 },
				new RowDefinition { Height = DisplayHelper.BottomSafeArea }
			}
		};
		Grid.SetRow(buttonPanel, 1);

		var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
		NameScope.SetNameScope(this, nameScope);
		nameScope.RegisterName("Page", this);
		StyleId ??= "Page";
		nameScope.RegisterName("ScrollView", scrollView);
		scrollView.StyleId ??= "ScrollView";
		nameScope.RegisterName("Button", buttonPanel);
		buttonPanel.StyleId ??= "Button";

		Page = this;
		ScrollView = scrollView;
		Button = buttonPanel;

		AddBottomSafeArea = false;
		StatusBarTextColor = GetResource<Color>("ConstantWhite");
		SetValue(UseBusyViewProperty, true);
		SetValue(ToolbarProperty, new DefaultToolbar { BackgroundColor = GetResource<Color>("ConstantBlack") });
		Background = new LinearGradientBrush
		{
			StartPoint = new Point(0, 0),
			EndPoint = new Point(0, 1),
			GradientStops =
			{
				new GradientStop(GetResource<Color>("ConstantBlack"), 0.5f),
				new GradientStop(GetResource<Color>("BgBaseSurface"), 0.5f)
			}
		};

		var header = new Grid
		{
			RowDefinitions =
			{
				new RowDefinition { Height = 96 },
				new RowDefinition { Height = GridLength.Auto },
				new RowDefinition { Height = GridLength.Auto },
				new RowDefinition { Height = GridLength.Auto },
				new RowDefinition { Height = GridLength.Auto }
			},
			ColumnDefinitions =
			{
				new ColumnDefinition { Width = 16 },
				new ColumnDefinition { Width = GridLength.Star },
				new ColumnDefinition { Width = 16 }
			}
		};
		header.SetValue(BorderEffect.BackgroundContentColorProperty, GetResource<Color>("ConstantBlack"));
		header.SetValue(BorderEffect.BorderRadiusProperty, new CornerRadius(0, 0, 32, 32));

		var titleLabel = new Label
		{
			Style = GetResource<Style>("HeadlineMedium"),
			LineHeight = 1.1,
			TextColor = GetResource<Color>("ConstantWhite")
		};
		Grid.SetRow(titleLabel, 1);
		Grid.SetColumn(titleLabel, 1);
		titleLabel.SetBinding(Label.TextProperty, new Binding("Title"));
		header.Children.Add(titleLabel);

		var descriptionLabel = new Label
		{
			Style = GetResource<Style>("BodyMedium"),
			LineHeight = GetResource<double>("SparceLineHeight"),
			Text = "Получите доступ к поиску, фильтрам, объявлениям\u00A0и\u00A0контактам, чтобы находить и\u00A0выкупать ликвидные авто. ",
			TextColor = GetResource<Color>("ConstantWhite"),
			Margin = new Thickness(0, 12, 0, 32)
		};
		Grid.SetRow(descriptionLabel, 2);
		Grid.SetColumn(descriptionLabel, 1);
		header.Children.Add(descriptionLabel);

		var searchImage = new Image
		{
			Aspect = Aspect.AspectFit,
			Source = "img_search"
		};
		Grid.SetRow(searchImage, 3);
		Grid.SetColumn(searchImage, 1);
		header.Children.Add(searchImage);

		var imageShade = new Grid
		{
			HeightRequest = 50,
			Margin = new Thickness(0, 0, 0, -1),
			VerticalOptions = LayoutOptions.End,
			Background = new LinearGradientBrush
			{
				StartPoint = new Point(0, 0),
				EndPoint = new Point(0, 1),
				GradientStops =
				{
					new GradientStop(Color.Transparent, 0.1f),
					new GradientStop(GetResource<Color>("ConstantBlack"), 1f)
				}
			}
		};
		Grid.SetRow(imageShade, 3);
		Grid.SetColumn(imageShade, 0);
		Grid.SetColumnSpan(imageShade, 3);
		header.Children.Add(imageShade);

		var headerBuyButton = new HTextButton
		{
			Style = GetResource<Style>("MasterSecondaryHTextButtonStyle"),
			TextColor = GetResource<Color>("ConstantBlack"),
			Color = GetResource<Color>("ConstantWhite"),
			Margin = new Thickness(0, 32, 0, 10)
		};
		Grid.SetRow(headerBuyButton, 4);
		Grid.SetColumn(headerBuyButton, 1);
		headerBuyButton.SetBinding(HButtonBase.IsLoadingProperty, new Binding("MainContentState.IsBusy", BindingMode.OneWay));
		headerBuyButton.SetBinding(HButtonBase.CommandProperty, new Binding("BuyCommand", BindingMode.OneTime));
		headerBuyButton.SetBinding(HTextButton.TextProperty, new Binding("ButtonText"));
		header.Children.Add(headerBuyButton);

		var otherTariffButton = new HTextButton
		{
			Style = GetResource<Style>("MasterSecondaryHTextButtonStyle"),
			TextColor = GetResource<Color>("ConstantWhite"),
			Color = GetResource<Color>("ConstantBlack"),
			Margin = new Thickness(0, 0, 0, 18)
		};
		Grid.SetRow(otherTariffButton, 5);
		Grid.SetColumn(otherTariffButton, 1);
		otherTariffButton.SetBinding(HButtonBase.IsLoadingProperty, new Binding("MainContentState.IsBusy", BindingMode.OneWay));
		otherTariffButton.SetBinding(HButtonBase.CommandProperty, new Binding("LearnMoreCommand", BindingMode.OneTime));
		otherTariffButton.SetValue(HTextButton.TextProperty, "Выбрать другой тариф");
		header.Children.Add(otherTariffButton);

		content.Children.Add(header);

		content.Children.Add(new Label
		{
			Style = GetResource<Style>("HeadlineSmall"),
			Margin = new Thickness(16, 24, 16, -2),
			Text = "Что будет доступно",
			TextColor = GetResource<Color>("TextPrimary")
		});

		content.Children.Add(new Label
		{
			Style = GetResource<Style>("BodyLarge"),
			Margin = Device.RuntimePlatform == Device.iOS ? new Thickness(16, 0) : new Thickness(16, 0, 16, 10),
			LineHeight = GetResource<double>("SparceLineHeight"),
			Text = "Объявления с Авито, Юлы, Дрома\nи\u00A0Авто.ру, но новые — с\u00A0задержкой\nв\u00A03\u00A0часа.",
			TextColor = GetResource<Color>("TextPrimary")
		});

		var features = new StackLayout
		{
			Margin = new Thickness(16, 0, 16, 38)
		};
		features.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("PaymentAccessFeatures", BindingMode.OneTime));
		var featuresTemplateLoader = new bf { root = this };
		var featuresTemplate = new DataTemplate(featuresTemplateLoader.LoadDataTemplate);
		featuresTemplateLoader.parentValues = new object[] { featuresTemplate, features, content, scrollView, mainGrid, this };
		BindableLayout.SetItemTemplate(features, featuresTemplate);
		content.Children.Add(features);

		content.Children.Add(new Label
		{
			Style = GetResource<Style>("HeadlineSmall"),
			Margin = new Thickness(16, 0),
			Text = "А если не подключать",
			TextColor = GetResource<Color>("TextPrimary")
		});

		content.Children.Add(new Label
		{
			Style = GetResource<Style>("BodyLarge"),
			Margin = new Thickness(16, 0),
			LineHeight = GetResource<double>("SparceLineHeight"),
			Text = "Без тарифа будет доступна вкладка «Сервисы».",
			TextColor = GetResource<Color>("TextPrimary")
		});

		var notFeatures = new StackLayout
		{
			Margin = new Thickness(16, 12, 16, 40),
			Padding = new Thickness(0, 4)
		};
		notFeatures.SetValue(BorderEffect.BackgroundContentColorProperty, GetResource<Color>("BgBasePage"));
		notFeatures.SetValue(BorderEffect.BorderRadiusProperty, new CornerRadius(20));
		notFeatures.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("PaymentAccessNotFeatures", BindingMode.OneTime));
		var notFeaturesTemplateLoader = new bg { root = this };
		var notFeaturesTemplate = new DataTemplate(notFeaturesTemplateLoader.LoadDataTemplate);
		notFeaturesTemplateLoader.parentValues = new object[] { notFeaturesTemplate, notFeatures, content, scrollView, mainGrid, this };
		BindableLayout.SetItemTemplate(notFeatures, notFeaturesTemplate);
		content.Children.Add(notFeatures);

		content.Children.Add(new Label
		{
			Style = GetResource<Style>("HeadlineSmall"),
			Margin = new Thickness(16, 0),
			Text = "Больше в других тарифах",
			TextColor = GetResource<Color>("TextPrimary")
		});

		content.Children.Add(new Label
		{
			Style = GetResource<Style>("BodyLarge"),
			Margin = new Thickness(16, 0),
			LineHeight = GetResource<double>("SparceLineHeight"),
			Text = "Уведомления, моментальная выдача, предпроверка\u00A0Автотеки и многое другое.",
			TextColor = GetResource<Color>("TextPrimary")
		});

		var tariffsScroll = new ScrollView
		{
			Orientation = ScrollOrientation.Horizontal,
			HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
			Padding = new Thickness(0),
			Margin = new Thickness(0, 20, 0, 140)
		};
		var tariffs = new StackLayout
		{
			Spacing = 8,
			Margin = new Thickness(16, 0, 0, 0),
			Orientation = StackOrientation.Horizontal
		};
		tariffs.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("Items"));
		var tariffsTemplateLoader = new bh { root = this };
		var tariffsTemplate = new DataTemplate(tariffsTemplateLoader.LoadDataTemplate);
		tariffsTemplateLoader.parentValues = new object[] { tariffsTemplate, tariffs, tariffsScroll, content, scrollView, mainGrid, this };
		BindableLayout.SetItemTemplate(tariffs, tariffsTemplate);
		tariffsScroll.Content = tariffs;
		content.Children.Add(tariffsScroll);

		scrollView.Content = content;
		mainGrid.Children.Add(scrollView);

		var fadingToolbar = new FadingToolbarNew();
		Grid.SetRow(fadingToolbar, 0);
		fadingToolbar.SetBinding(FadingToolbarNew.BackCommandProperty, new Binding("CloseCommand", BindingMode.OneTime));
		mainGrid.Children.Add(fadingToolbar);

		var buttonBackground = new BoxView
		{
			BackgroundColor = GetResource<Color>("BgBaseSurface")
		};
		Grid.SetRowSpan(buttonBackground, 4);
		buttonPanel.Children.Add(buttonBackground);

		var buyButton = new HTextButton
		{
			Style = GetResource<Style>("MasterPrimaryHTextButtonStyle"),
			Margin = new Thickness(16, 0)
		};
		Grid.SetRow(buyButton, 1);
		buyButton.SetBinding(HButtonBase.IsLoadingProperty, new Binding("MainContentState.IsBusy", BindingMode.OneWay));
		buyButton.SetBinding(HButtonBase.CommandProperty, new Binding("BuyCommand", BindingMode.OneTime));
		buyButton.SetBinding(HTextButton.TextProperty, new Binding("ButtonText"));
		buttonPanel.Children.Add(buyButton);

		mainGrid.Children.Add(buttonPanel);

		SetValue(MainContentProperty, mainGrid);
	}

	/// <summary>
	/// Checks page resources, then application resources; a missing key throws.
	/// </summary>
	private T GetResource<T>(string key) =>
		Resources.TryGetValue(key, out var value) || Application.Current.Resources.TryGetValue(key, out value) ? (T)value : throw new System.Collections.Generic.KeyNotFoundException(key);
}
