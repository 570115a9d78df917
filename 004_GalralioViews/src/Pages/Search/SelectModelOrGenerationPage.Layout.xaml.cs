/*
 * Builds the model-or-generation picker in code: a toolbar that swaps its title and search icon
 * for an entry and a Cancel link, then a grid of optional recommendations, the item list and an
 * 80-high button strip. The strip shows the apply panel while ContinueActionViewModel is null,
 * otherwise the continue panel, whose models or generations row appears according to which view
 * model is set.
 */
using System.Reactive.Disposables;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Effects;
using Galralio.Views.Base;
using Galralio.Views.Controls;
using Galralio.Views.Controls.UiKit.Buttons;
using Galralio.Views.Controls.UiKit.Buttons.Base;
using Galralio.Views.Toolbar;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Search
{
	public partial class SelectModelOrGenerationPage : ToolbarContentPage<SelectModelOrGenerationPageViewModel>
    {
		private Entry SearchEntry;


		/// <summary>
		/// Throws if the key is missing from application resources or holds another type.
		/// </summary>
		private static T GetResource<T>(string key) => Application.Current.Resources.TryGetValue(key, out var value) ? (T)value : throw new System.Collections.Generic.KeyNotFoundException(key);

		/// <summary>
		/// Each toolbar pair shares one grid cell; IsSearchMode shows one member and InverseBool
		/// hides the other, so exactly one is visible.
		/// </summary>
		private void InitializeComponent()
		{
			BackgroundColor = GetResource<Color>("BgBaseDefault");
			AutomationProperties.SetName(this, "modelOrGenerationSelectControl");

			var toolbar = new DefaultToolbar();
			toolbar.SetValue(DefaultToolbar.FillCenterContentProperty, true);
			toolbar.BackgroundColor = GetResource<Color>("BgBaseDefault");
			toolbar.TitleAndButtonColor = GetResource<Color>("TextPrimary");

			var titleLabel = new Label
			{
				Style = GetResource<Style>("PageTitleLabelStyle"),
				HorizontalTextAlignment = TextAlignment.Center,
				TextColor = GetResource<Color>("TextPrimary"),
				Margin = new Thickness(20, 0, 0, 0),
				AutomationId = "lblModelOrGenerationSelectControlTitle"
			};
			titleLabel.SetBinding(Label.TextProperty, new Binding("Title"));
			titleLabel.SetBinding(IsVisibleProperty, new Binding("IsSearchMode", converter: GetResource<IValueConverter>("InverseBool")));

			SearchEntry = new Entry
			{
				Placeholder = "Введите модель",
				PlaceholderColor = GetResource<Color>("TextTertiary"),
				TextColor = GetResource<Color>("TextPrimary"),
				AutomationId = "txtSearchEntry"
			};
			SearchEntry.SetBinding(IsVisibleProperty, new Binding("IsSearchMode"));
			SearchEntry.SetBinding(Entry.TextProperty, new Binding("SearchText"));

			var centerGrid = new Grid();
			centerGrid.Children.Add(titleLabel);
			centerGrid.Children.Add(SearchEntry);
			toolbar.SetValue(DefaultToolbar.CenterContentProperty, centerGrid);

			var searchButton = new ImageButton
			{
				WidthRequest = 60,
				Source = "ic_loupe",
				BackgroundColor = Color.Transparent,
				Padding = new Thickness(20, 0)
			};
			searchButton.SetValue(IconTintColorEffect.TintColorProperty, GetResource<Color>("TextPrimary"));
			searchButton.SetBinding(IsVisibleProperty, new Binding("IsSearchMode", converter: GetResource<IValueConverter>("InverseBool")));
			searchButton.Clicked += OnSearchLabelTapper;
			AutomationProperties.SetName(searchButton, "btnSearch");

			var cancelLabel = new Label
			{
				Text = "Отмена",
				Padding = new Thickness(0, 0, 16, 0),
				VerticalTextAlignment = TextAlignment.Center,
				FontSize = 14,
				FontFamily = "InterRegular",
				TextColor = GetResource<Color>("TextLink"),
				AutomationId = "lblSearchCancel"
			};
			cancelLabel.SetBinding(IsVisibleProperty, new Binding("IsSearchMode"));
			var cancelTap = new TapGestureRecognizer();
			cancelTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("CancelSearchCommand", BindingMode.OneTime));
			cancelLabel.GestureRecognizers.Add(cancelTap);

			var tailingGrid = new Grid();
			tailingGrid.Children.Add(searchButton);
			tailingGrid.Children.Add(cancelLabel);
			toolbar.SetValue(DefaultToolbar.TailingContentProperty, tailingGrid);

			SetValue(ToolbarProperty, toolbar);

			var mainGrid = new LightGrid
			{
				RowDefinitions =
				{
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Star },
					new RowDefinition { Height = 80 }
				}
			};

			var recommendationsLayout = new StackLayout
			{
				VerticalOptions = LayoutOptions.Center,
				Margin = new Thickness(16, 16, 16, 0),
				Orientation = StackOrientation.Vertical,
				Spacing = 12
			};
			Grid.SetRow(recommendationsLayout, 0);
			recommendationsLayout.SetBinding(IsVisibleProperty, new Binding("Recommendations", BindingMode.OneWay, GetResource<IValueConverter>("IsNotEmptyCollection")));
			AutomationProperties.SetName(recommendationsLayout, "modelOrGenerationRecommendationLayout");

			var recommendationsTitle = new Label
			{
				Style = GetResource<Style>("TitleSmall"),
				TextColor = GetResource<Color>("TextSecondary"),
				Text = "Часто выбирают"
			};
			AutomationProperties.SetName(recommendationsTitle, "lblTheyOftenChoose");
			recommendationsLayout.Children.Add(recommendationsTitle);

			var recommendationsFlex = new FlexLayout
			{
				Wrap = FlexWrap.Wrap,
				Margin = new Thickness(-4, 0),
				JustifyContent = FlexJustify.Start,
				AlignItems = FlexAlignItems.Start,
				AlignContent = FlexAlignContent.Start,
				VerticalOptions = LayoutOptions.Center
			};
			recommendationsFlex.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("Recommendations", BindingMode.OneWay));
			BindableLayout.SetItemTemplate(recommendationsFlex, new DataTemplate(new ds().LoadDataTemplate));
			recommendationsLayout.Children.Add(recommendationsFlex);
			mainGrid.Children.Add(recommendationsLayout);

			var itemsView = new CollectionView();
			Grid.SetRow(itemsView, 1);
			itemsView.SetBinding(ItemsView.ItemsSourceProperty, new Binding("Items"));
			AutomationProperties.SetName(itemsView, "modelOrGenerationCollection");
			itemsView.ItemTemplate = new DataTemplate(new ModelItemTemplate().LoadDataTemplate);
			mainGrid.Children.Add(itemsView);

			var applyPanel = CreateButtonsGrid(16, GridLength.Star, 9, GridLength.Star, 16);
			Grid.SetRow(applyPanel, 2);
			applyPanel.SetBinding(IsVisibleProperty, new Binding("ContinueActionViewModel", BindingMode.OneWay, GetResource<IValueConverter>("IsNull")));

			var clearButton = new Button
			{
				Style = GetResource<Style>("SecondaryButtonStyleNew"),
				Text = "Очистить"
			};
			Grid.SetColumn(clearButton, 1);
			Grid.SetRow(clearButton, 1);
			clearButton.SetBinding(Button.CommandProperty, new Binding("ClearCommand", BindingMode.OneTime));
			AutomationProperties.SetName(clearButton, "btnClear");
			applyPanel.Children.Add(clearButton);

			var applyButton = CreateApplyButton(3);
			applyButton.SetBinding(HTextButton.TextProperty, new Binding("ApplyText", BindingMode.OneWay));
			applyPanel.Children.Add(applyButton);
			mainGrid.Children.Add(applyPanel);

			var continuePanel = new Grid();
			Grid.SetRow(continuePanel, 2);
			continuePanel.SetBinding(IsVisibleProperty, new Binding("ContinueActionViewModel", BindingMode.OneWay, GetResource<IValueConverter>("IsNotNull")));

			var modelsPanel = CreateButtonsGrid(16, GridLength.Star, 9, GridLength.Star, 16);
			Grid.SetRow(modelsPanel, 0);
			modelsPanel.SetBinding(IsVisibleProperty, new Binding("ModelsFilterItemViewModel", BindingMode.OneWay, GetResource<IValueConverter>("IsNotNull")));

			var modelsShowButton = CreateApplyButton(1);
			modelsShowButton.SetValue(HTextButton.TextProperty, "Показать");
			modelsPanel.Children.Add(modelsShowButton);

			var continueButton = new HTextButton { Style = GetResource<Style>("PrimaryFilledHTextButtonStyle") };
			Grid.SetColumn(continueButton, 3);
			Grid.SetRow(continueButton, 1);
			continueButton.SetValue(HTextButton.TextProperty, "Продолжить");
			continueButton.SetBinding(HButtonBase.CommandProperty, new Binding("FilterActionsViewModel.ContinueActionViewModel.ContinueCommand", BindingMode.OneTime));
			AutomationProperties.SetName(continueButton, "btnContinue");
			modelsPanel.Children.Add(continueButton);
			continuePanel.Children.Add(modelsPanel);

			var generationsPanel = CreateButtonsGrid(16, GridLength.Star, 16);
			Grid.SetRow(generationsPanel, 0);
			generationsPanel.SetBinding(IsVisibleProperty, new Binding("GenerationsFilterItemViewModel", BindingMode.OneWay, GetResource<IValueConverter>("IsNotNull")));

			var generationsShowButton = CreateApplyButton(1);
			generationsShowButton.SetValue(HTextButton.TextProperty, "Показать");
			generationsPanel.Children.Add(generationsShowButton);
			continuePanel.Children.Add(generationsPanel);

			mainGrid.Children.Add(continuePanel);

			SetValue(MainContentProperty, mainGrid);
		}

		/// <summary>
		/// Columns come from the arguments in order, so (16, Star, 9, Star, 16) gives two equal
		/// buttons in columns 1 and 3 between fixed gutters; with (16, Star, 16) the single button
		/// sits in column 1. Row 1 (54) holds the buttons.
		/// </summary>
		private static LightGrid CreateButtonsGrid(params GridLength[] columnWidths)
		{
			// Rows of 16, 54 and 10 add up to 80, the height of the main grid's bottom row.
			var grid = new LightGrid
			{
				RowDefinitions =
				{
					new RowDefinition { Height = 16 },
					new RowDefinition { Height = 54 },
					new RowDefinition { Height = 10 }
				}
			};
			foreach (var width in columnWidths)
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = width });
			return grid;
		}

		/// <summary>
		/// The column must exist in the grid the button joins; column 3 needs the five-column
		/// layout.
		/// </summary>
		private static HTextButton CreateApplyButton(int column)
		{
			var button = new HTextButton { Style = GetResource<Style>("PrimaryFilledHTextButtonStyle") };
			Grid.SetRow(button, 1);
			Grid.SetColumn(button, column);
			button.SetBinding(HButtonBase.IsLoadingProperty, new Binding("FilterActionsViewModel.ShowActionViewModel.IsCountingAds", BindingMode.OneWay));
			button.SetBinding(HTextButton.SecondaryTextProperty, new Binding("FilterActionsViewModel.ShowActionViewModel.CountOfAdsString", BindingMode.OneWay));
			// Every apply button shares "btnApply" and ApplyCommand; its spinner and secondary
			// text follow the ad count on FilterActionsViewModel.ShowActionViewModel.
			button.SetBinding(HButtonBase.CommandProperty, new Binding("ApplyCommand", BindingMode.OneTime));
			AutomationProperties.SetName(button, "btnApply");
			return button;
		}
    }
}
