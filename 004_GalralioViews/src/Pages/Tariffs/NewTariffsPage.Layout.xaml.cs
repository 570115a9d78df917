/*
 * Builds the tariffs page in code: three overlays share one scroll-wrapped root grid (update
 * banner, offline panel, content), each shown or hidden through bindings to view-model flags.
 */
using Galralio.Common.Helpers;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Effects;
using Galralio.Views.Base;
using Galralio.Views.Controls;
using Galralio.Views.Controls.UiKit.Buttons;
using Galralio.Views.Controls.UiKit.Buttons.Base;
using Galralio.Views.Toolbar;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Tariffs
{
    public partial class NewTariffsPage : ToolbarContentPage<NewTariffsPageViewModel>
    {

        /// <summary>
        /// Looks up an application resource by key and casts it; a missing key throws
        /// KeyNotFoundException carrying that key.
        /// </summary>
        private static T FromResources<T>(string key) => Application.Current.Resources.TryGetValue(key, out var value) ? (T)value : throw new System.Collections.Generic.KeyNotFoundException(key);

        /// <summary>
        /// Set ToolbarProperty and MainContentProperty last, after their subtrees are fully built.
        /// </summary>
        private void InitializeComponent()
        {
            BackgroundColor = FromResources<Color>("BgBaseDefault");
            SetValue(UseBusyViewProperty, true);
            BusyViewBackgroundColor = FromResources<Color>("BgBaseDefault");
            AddBottomSafeArea = false;

            var toolbar = new DefaultToolbar
            {
                TitleAndButtonColor = FromResources<Color>("TextPrimary"),
                BackgroundColor = FromResources<Color>("BgBaseDefault")
            };
            toolbar.SetValue(DefaultToolbar.TitleProperty, "Тарифы");
            toolbar.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("IsWithoutInternetVisible", BindingMode.OneWay, FromResources<IValueConverter>("InverseBool")));
            SetValue(ToolbarProperty, toolbar);

            var rootGrid = new Grid();

            var updateAppGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 16 },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = 16 }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = 16 },
                    new RowDefinition { Height = GridLength.Star }
                }
            };
            updateAppGrid.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("UpdateAppViewModel", BindingMode.OneWay, FromResources<IValueConverter>("IsNotNull")));
            var updateAppControl = new UpdateAppControl();
            Grid.SetColumn(updateAppControl, 1);
            Grid.SetRow(updateAppControl, 1);
            updateAppControl.SetBinding(BindingContextProperty, new Binding("UpdateAppViewModel", BindingMode.OneWay));
            updateAppGrid.Children.Add(updateAppControl);
            rootGrid.Children.Add(updateAppGrid);

            var withoutInternetGrid = new Grid();
            withoutInternetGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsWithoutInternetVisible", BindingMode.OneWay));
            withoutInternetGrid.Margin = Device.RuntimePlatform == Device.Android
                ? new Thickness(0, 0, 0, 24)
                : Device.RuntimePlatform == Device.iOS
                    ? new Thickness(0, 0, 0, 16)
                    : new Thickness(0);
            var withoutInternetControl = new WithoutInternetControl();
            withoutInternetControl.SetBinding(BindingContextProperty, new Binding("WithoutInternetViewModel", BindingMode.OneWay));
            withoutInternetGrid.Children.Add(withoutInternetControl);
            rootGrid.Children.Add(withoutInternetGrid);

            var contentGrid = new LightGrid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 16 },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = 16 }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = 16 },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                },
                Margin = DisplayHelper.BottomSafeAreaMargin
            };
            contentGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsContentVisible", BindingMode.OneWay));

            var postponedGrid = new LightGrid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = 30 },
                    new RowDefinition { Height = 16 },
                    new RowDefinition { Height = 80 },
                    new RowDefinition { Height = 50 },
                    new RowDefinition { Height = 16 }
                }
            };
            Grid.SetRow(postponedGrid, 1);
            Grid.SetColumn(postponedGrid, 1);
            postponedGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsPostponedPublicationVisible"));

            var servicesLabel = new Label
            {
                FontFamily = "InterMedium",
                FontSize = 18,
                Margin = new Thickness(0),
                TextColor = FromResources<Color>("TextPrimary"),
                Text = "Услуги"
            };
            postponedGrid.Children.Add(servicesLabel);

            var postponedFrame = new Frame
            {
                CornerRadius = 12,
                Padding = new Thickness(0),
                Margin = new Thickness(0),
                HasShadow = false,
                Background = new LinearGradientBrush
                {
                    EndPoint = new Point(1, 0),
                    GradientStops =
                    {
                        new GradientStop(FromResources<Color>("TariffBackgroundColor3"), 0.1f),
                        new GradientStop(FromResources<Color>("TariffBackgroundColor4"), 1f)
                    }
                }
            };
            Xamarin.CommunityToolkit.Effects.TouchEffect.SetNativeAnimation(postponedFrame, true);
            postponedFrame.SetBinding(Xamarin.CommunityToolkit.Effects.TouchEffect.CommandProperty,
                new Binding("ShowPostponedPublicationCommand", BindingMode.OneTime));
            Grid.SetRow(postponedFrame, 2);

            var postponedContent = new LightGrid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = 15 },
                    new RowDefinition { Height = 20 },
                    new RowDefinition { Height = 30 },
                    new RowDefinition { Height = 15 }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 12 },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = 12 }
                }
            };

            var postponedTitle = new Label
            {
                Text = "Авито\nдо публикации",
                TextColor = FromResources<Color>("TariffTextColor"),
                FontSize = 20,
                MaxLines = 2,
                VerticalTextAlignment = TextAlignment.Start,
                FontFamily = "InterSemiBold"
            };
            Grid.SetRow(postponedTitle, 1);
            Grid.SetRowSpan(postponedTitle, 2);
            Grid.SetColumn(postponedTitle, 1);
            postponedContent.Children.Add(postponedTitle);

            var connectBadge = new ContentView
            {
                HorizontalOptions = LayoutOptions.End
            };
            connectBadge.SetValue(BorderEffect.BackgroundContentColorProperty, FromResources<Color>("TariffBackgroundColor"));
            connectBadge.SetValue(BorderEffect.BorderRadiusProperty, new CornerRadius(10));
            Grid.SetRow(connectBadge, 1);
            Grid.SetColumn(connectBadge, 2);
            connectBadge.Content = new Label
            {
                Margin = new Thickness(8, 0),
                Text = "Подключить услугу",
                FontSize = 12,
                TextColor = FromResources<Color>("TariffTextColor2"),
                FontFamily = "InterSemiBold"
            };
            postponedContent.Children.Add(connectBadge);

            postponedFrame.Content = postponedContent;
            postponedGrid.Children.Add(postponedFrame);

            var tariffsLabel = new Label
            {
                FontFamily = "InterMedium",
                TextColor = FromResources<Color>("TextPrimary"),
                FontSize = 18,
                VerticalTextAlignment = TextAlignment.End,
                Text = "Тарифы"
            };
            Grid.SetRow(tariffsLabel, 3);
            postponedGrid.Children.Add(tariffsLabel);

            contentGrid.Children.Add(postponedGrid);

            var itemsLayout = new LazyBindableStackLayout
            {
                Spacing = 16,
                Margin = new Thickness(0)
            };
            Grid.SetRow(itemsLayout, 2);
            Grid.SetColumn(itemsLayout, 1);
            itemsLayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("Items"));
            BindableLayout.SetItemTemplate(itemsLayout, new DataTemplate(LoadDataTemplate));
            contentGrid.Children.Add(itemsLayout);

            var buttonsLayout = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(0, 0, 0, 24)
            };
            Grid.SetRow(buttonsLayout, 3);
            Grid.SetColumn(buttonsLayout, 1);
            buttonsLayout.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("IsAppStoreChecking", converter: FromResources<IValueConverter>("InverseBool")));

            var compareButton = new HTextButton
            {
                Style = FromResources<Style>("MasterSecondaryHTextButtonStyle"),
                Margin = new Thickness(0, 16, 0, 0)
            };
            compareButton.SetValue(HTextButton.TextProperty, "Сравнить тарифы");
            compareButton.SetBinding(HButtonBase.CommandProperty, new Binding("ShowCompareTariffsCommand", BindingMode.OneTime));
            buttonsLayout.Children.Add(compareButton);

            var helpButton = new HTextButton
            {
                Style = FromResources<Style>("MasterSecondaryHTextButtonStyle")
            };
            helpButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsChooseHelping"));
            helpButton.Margin = new Thickness(0, 8, 0, 0);
            helpButton.SetValue(HTextButton.TextProperty, "Не могу выбрать");
            helpButton.SetBinding(HButtonBase.CommandProperty, new Binding("ReturnCallCommand", BindingMode.OneTime));
            buttonsLayout.Children.Add(helpButton);

            contentGrid.Children.Add(buttonsLayout);

            var busyView = new BusyView();
            Grid.SetRow(busyView, 0);
            Grid.SetRowSpan(busyView, 5);
            contentGrid.Children.Add(busyView);

            rootGrid.Children.Add(contentGrid);

            var scrollView = new ScrollView
            {
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                Content = rootGrid
            };
            SetValue(MainContentProperty, scrollView);
        }
    }
}
