/*
 * Builds the page's layout in code: a scrolling grid of badges, title and view-model-bound access
 * text, warnings and buy button, above a static description sheet.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Galralio.Core.Navigation;
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Core.Navigation.Attributes;
using ReactiveUI;
using Galralio.Views.Base;
using Galralio.Views.Controls;
using Galralio.Common.Helpers;
using Galralio.Effects;

namespace Galralio.Views.Pages.Tariffs
{
    public partial class PostponedPublicationPage : TransparentToolbarContentPage<PostponedPublicationPageViewModel>
    {
        /// <summary>
        /// Reads app-level resources by key; a value of another type makes the cast throw.
        /// </summary>
        private static T GetStaticResource<T>(string key) => (T)Application.Current.Resources[key];

        /// <summary>
        /// Children are placed by mainGrid row index, so inserting or removing a RowDefinition
        /// shifts every later element.
        /// </summary>
        private void InitializeComponent()
        {
            AddBottomSafeArea = false;
            BackgroundColor = GetStaticResource<Color>("TariffBackgroundColor5");
            SetValue(UseBusyViewProperty, true);

            var scrollView = new ScrollView
            {
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                Margin = new Thickness(0),
                Padding = new Thickness(0)
            };

            var mainGrid = new LightGrid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 16 },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = 16 }
                },
                Background = new RadialGradientBrush
                {
                    Center = new Point(1.0, 0.5),
                    Radius = 1,
                    GradientStops =
                    {
                        new GradientStop { Color = GetStaticResource<Color>("TariffBackgroundColor4"), Offset = 0f },
                        new GradientStop { Color = GetStaticResource<Color>("TariffBackgroundColor5"), Offset = 1f }
                    }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = DisplayHelper.DefaultHeightTabBarWithSafeArea },
                    new RowDefinition { Height = 24 },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = 32 },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = 16 },
                    new RowDefinition { Height = 76 },
                    new RowDefinition { Height = 16 },
                    new RowDefinition { Height = 76 },
                    new RowDefinition { Height = 32 },
                    new RowDefinition { Height = 0 },
                    new RowDefinition { Height = 0 },
                    new RowDefinition { Height = 54 },
                    new RowDefinition { Height = 64 },
                    new RowDefinition { Height = 24 },
                    new RowDefinition { Height = GridLength.Star }
                }
            };

            var specialOfferView = new ContentView { HorizontalOptions = LayoutOptions.Start };
            specialOfferView.SetValue(BorderEffect.BackgroundContentColorProperty, GetStaticResource<Color>("TariffBackgroundColor"));
            specialOfferView.SetValue(BorderEffect.BorderRadiusProperty, new CornerRadius(12));
            Grid.SetRow(specialOfferView, 1);
            Grid.SetColumn(specialOfferView, 1);
            specialOfferView.Content = new Label
            {
                Margin = new Thickness(8, 0),
                Text = "Спецпредложение",
                FontSize = 13,
                TextColor = GetStaticResource<Color>("TariffTextColor2"),
                FontFamily = "InterSemiBold"
            };
            mainGrid.Children.Add(specialOfferView);

            var titleLabel = new Label
            {
                TextColor = GetStaticResource<Color>("TariffTextColor"),
                FontSize = 26,
                MaxLines = 2,
                Margin = new Thickness(0, 20, 0, 0),
                VerticalTextAlignment = TextAlignment.End,
                FontFamily = "InterSemiBold",
                Text = "Авито до публикации"
            };
            Grid.SetRow(titleLabel, 2);
            Grid.SetColumn(titleLabel, 1);
            mainGrid.Children.Add(titleLabel);

            var accessGrid = new LightGrid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = 16 },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = 16 }
                },
                RowSpacing = 0
            };
            accessGrid.SetValue(BorderEffect.BackgroundContentColorProperty, GetStaticResource<Color>("TariffOldPriceColor"));
            accessGrid.SetValue(BorderEffect.BorderRadiusProperty, new CornerRadius(12));
            Grid.SetRow(accessGrid, 4);
            Grid.SetColumn(accessGrid, 1);

            var accessLabel = new Label { Style = GetStaticResource<Style>("MainLevel6MediumLabelStyle") };
            Grid.SetRow(accessLabel, 1);
            accessLabel.SetBinding(Label.TextProperty, nameof(PostponedPublicationPageViewModel.AccessBeforePublication));
            accessGrid.Children.Add(accessLabel);

            var accessWarningLabel = new Label
            {
                Style = GetStaticResource<Style>("MainLevel3SemiBoldLabelStyle"),
                Margin = new Thickness(16, 12, 16, 0),
                FontSize = 12,
                TextColor = GetStaticResource<Color>("TariffBackgroundColor")
            };
            Grid.SetRow(accessWarningLabel, 2);
            accessWarningLabel.SetBinding(IsVisibleProperty, nameof(PostponedPublicationPageViewModel.HasPrePublishChangeDateWarning));
            accessWarningLabel.SetBinding(Label.TextProperty, nameof(PostponedPublicationPageViewModel.PrePublishChangeDateWarning));
            accessGrid.Children.Add(accessWarningLabel);
            mainGrid.Children.Add(accessGrid);

            var usersOnlyView = new ContentView();
            usersOnlyView.SetValue(BorderEffect.BackgroundContentColorProperty, GetStaticResource<Color>("TariffOldPriceColor"));
            usersOnlyView.SetValue(BorderEffect.BorderRadiusProperty, new CornerRadius(12));
            Grid.SetRow(usersOnlyView, 6);
            Grid.SetColumn(usersOnlyView, 1);
            usersOnlyView.Content = new Label
            {
                Style = GetStaticResource<Style>("MainLevel6MediumLabelStyle"),
                Text = "Только для пользователей Galralio"
            };
            mainGrid.Children.Add(usersOnlyView);

            var tariffOnlyView = new ContentView();
            tariffOnlyView.SetValue(BorderEffect.BackgroundContentColorProperty, GetStaticResource<Color>("TariffOldPriceColor"));
            tariffOnlyView.SetValue(BorderEffect.BorderRadiusProperty, new CornerRadius(12));
            Grid.SetRow(tariffOnlyView, 8);
            Grid.SetColumn(tariffOnlyView, 1);
            tariffOnlyView.Content = new Label
            {
                Style = GetStaticResource<Style>("MainLevel6MediumLabelStyle"),
                Text = "Действует только при\u00A0подключенном\u00A0тарифе"
            };
            mainGrid.Children.Add(tariffOnlyView);

            var buyButton = new Button
            {
                Text = "Рассчитать стоимость",
                TextColor = GetStaticResource<Color>("TariffBackgroundColor4"),
                BackgroundColor = GetStaticResource<Color>("TariffTextColor"),
                FontFamily = "InterSemiBold",
                FontSize = 18,
                CornerRadius = 16,
                TextTransform = TextTransform.None
            };
            Grid.SetRow(buyButton, 12);
            Grid.SetColumn(buyButton, 1);
            buyButton.SetBinding(IsVisibleProperty, nameof(PostponedPublicationPageViewModel.IsPurchasesEnable));
            buyButton.SetBinding(Button.CommandProperty, new Binding(nameof(PostponedPublicationPageViewModel.BuyCommand), BindingMode.OneTime));
            mainGrid.Children.Add(buyButton);

            var bottomSheetTop = new BoxView
            {
                CornerRadius = new CornerRadius(24, 24, 0, 0),
                BackgroundColor = GetStaticResource<Color>("BgBaseDefault")
            };
            Grid.SetRow(bottomSheetTop, 14);
            Grid.SetColumn(bottomSheetTop, 0);
            Grid.SetColumnSpan(bottomSheetTop, 3);
            mainGrid.Children.Add(bottomSheetTop);

            var descriptionGrid = new LightGrid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 16 },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = 16 }
                },
                BackgroundColor = GetStaticResource<Color>("BgBaseDefault"),
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = DisplayHelper.BottomSafeArea }
                }
            };
            Grid.SetRow(descriptionGrid, 15);
            Grid.SetColumn(descriptionGrid, 0);
            Grid.SetColumnSpan(descriptionGrid, 3);

            var descriptionStack = new StackLayout { Spacing = 12 };
            Grid.SetRow(descriptionStack, 0);
            Grid.SetColumn(descriptionStack, 1);

            descriptionStack.Children.Add(new Label
            {
                Style = GetStaticResource<Style>("MainLevel2SemiBoldLabelStyle"),
                Text = "Как работает услуга"
            });

            var howItWorksLabel = new Label { Style = GetStaticResource<Style>("TariffLabelStyle") };
            howItWorksLabel.SetBinding(Label.TextProperty, nameof(PostponedPublicationPageViewModel.HowServiceWorksDescription));
            descriptionStack.Children.Add(howItWorksLabel);

            var descriptionWarningLabel = new Label
            {
                Style = GetStaticResource<Style>("MainLevel3SemiBoldLabelStyle"),
                Margin = new Thickness(0, 0, 0, 12),
                FontSize = 12,
                TextColor = GetStaticResource<Color>("TariffBackgroundColor")
            };
            descriptionWarningLabel.SetBinding(IsVisibleProperty, nameof(PostponedPublicationPageViewModel.HasPrePublishChangeDateWarning));
            descriptionWarningLabel.SetBinding(Label.TextProperty, nameof(PostponedPublicationPageViewModel.PrePublishChangeDateWarning));
            descriptionStack.Children.Add(descriptionWarningLabel);

            var itemImage = new Image { Aspect = Aspect.AspectFit };
            itemImage.SetDynamicResource(Image.SourceProperty, "IcPostponedItem");
            descriptionStack.Children.Add(itemImage);

            descriptionStack.Children.Add(new Label
            {
                Style = GetStaticResource<Style>("TariffLabelStyle"),
                Text = "В разделе «Поиск» вы сможете увидеть только объявления Авито до публикации, включив фильтр:"
            });

            var enableImage = new Image { Aspect = Aspect.AspectFit };
            enableImage.SetDynamicResource(Image.SourceProperty, "IcPostponedEnable");
            descriptionStack.Children.Add(enableImage);

            descriptionStack.Children.Add(new Label
            {
                Style = GetStaticResource<Style>("MainLevel2SemiBoldLabelStyle"),
                Text = "Регион",
                Margin = new Thickness(0, 28, 0, 0)
            });

            descriptionStack.Children.Add(new Label
            {
                Style = GetStaticResource<Style>("TariffLabelStyle"),
                Text = "Услуга работает только для объявлений из\u00A0одного региона. Если у вас подключена функция изменения региона раз в сутки, на\u00A0странице «Мой тариф» на главной вы\u00A0сможете изменить регион"
            });

            var regionImage = new Image { Aspect = Aspect.AspectFit };
            regionImage.SetDynamicResource(Image.SourceProperty, "IcPostponedRegion");
            descriptionStack.Children.Add(regionImage);

            descriptionStack.Children.Add(new Label
            {
                Style = GetStaticResource<Style>("MainLevel2SemiBoldLabelStyle"),
                Text = "Условия",
                Margin = new Thickness(0, 28, 0, 0)
            });

            descriptionStack.Children.Add(new Label
            {
                Style = GetStaticResource<Style>("TariffLabelStyle"),
                Text = "Если срок действия услуги превышает количество оставшихся дней текущего тарифа, необходимо продлить его на\u00A030\u00A0или\u00A090\u00A0дней. Мы пришлем вам пуш-уведомление, когда придет время продлить тариф",
                Margin = new Thickness(0, 0, 0, 64)
            });

            descriptionGrid.Children.Add(descriptionStack);
            mainGrid.Children.Add(descriptionGrid);

            scrollView.Content = mainGrid;
            SetValue(MainContentProperty, scrollView);
        }
    }
}
