/*
 * Code-behind for a garage car page that redraws a panel of category views whenever the view
 * model's selected categories change, and answers an equipment-selection interaction by
 * navigating. Each time a MyCarPageViewModel becomes the binding context, its subscriptions go
 * into a fresh CompositeDisposable that replaces the previous one. The per-item view removals sit
 * in a nested set inside that container, so disposing either one also takes the built views off
 * the page. Resources are looked up in the page first and then in the application.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;

using CommunityToolkit.Mvvm.Messaging;

using Galralio.Common.Extensions;
using Galralio.Common.Rx;
using Galralio.Core.Interactions.Garage;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Garage;
using Galralio.Core.ViewModels.Garage.Items;
using Galralio.Views.Base;
using Galralio.Views.Pages.Garage.Items;

using ReactiveUI;

using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Garage
{
    [PagePresentation(typeof(MyCarPageViewModel), new string[] { "garage-car" })]
    public partial class MyCarPage : TransparentToolbarContentPage<MyCarPageViewModel>
    {
        // Holds every subscription for the current view model and is replaced on each binding
        // context change.
        private CompositeDisposable _disposable;
        private MessageHandler _messageHandler;
        // Nested set of removal actions for the category views currently on the page; it is
        // swapped on each rebuild.
        private CompositeDisposable _categoryItems;

        public MyCarPage()
        {
            InitializeComponent();

            CarPhotosCollection.ReloadData();

            _disposable = new CompositeDisposable();

            _messageHandler = new MessageHandler();
            _messageHandler.Enable();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            DisableAppear();
        }

        protected override void OnDisappearing()
        {
            DisableDisappear();
            base.OnDisappearing();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Any other binding context, including null, returns early and leaves the existing
            // subscriptions running.
            if (BindingContext is not MyCarPageViewModel viewModel)
                return;

            // Disposing first ends the previous view model's subscriptions and, through the nested
            // item set, removes its category views before new ones are attached.
            _disposable?.Dispose();
            _disposable = new CompositeDisposable();

            // Each change is reduced to a Unit and handled on the main thread because BuildItems
            // edits Categories.Children; the whole list is rebuilt from SelectionItems rather than
            // patched.
            viewModel.SelectedCategories.Changed
                     .Select(_ => Unit.Default)
                     .ObserveOn(RxApp.MainThreadScheduler)
                     .Subscribe(_ => BuildItems(viewModel.SelectionItems))
                     .DisposeWith(_disposable);

            viewModel.SelectEquipmentInteraction
                     .RegisterHandler(OpenSelection)
                     .DisposeWith(_disposable);

            // On each emission the toolbar host's current Scroll value is passed back to
            // OnScrollViewScrolled on the main thread; nothing happens when no host is attached.
            viewModel.SelectedCategories.Connect()
                     .ObserveOn(RxApp.MainThreadScheduler)
                     .Subscribe(_ => TransparentToolbarHost?.OnScrollViewScrolled(TransparentToolbarHost.Scroll))
                     .DisposeWith(_disposable);
        }

        // The output is true only when a router was found; if ViewModel or its Router is null, no
        // navigation happens and false is returned.
        private void OpenSelection(InteractionContext<AddCarEquipmentPageViewModel, bool> interaction)
        {
            var router = ViewModel?.Router;

            router?.BackRouter.NavigateBackFrom<AddCarEquipmentPage>();
            router?.NavigateTo(interaction.Input);
            interaction.SetOutput(router != null);
        }

        // CompositeDisposable.Remove also disposes the removed set, so the previous views are
        // taken off before the new ones are added; for example, going from three items to two
        // removes three children and adds two.
        private void BuildItems(DynamicDataSoure<CategoriesSelectableItemViewModel, CategoriesSelectableItemViewModel> selectionItems)
        {
            if (_categoryItems != null)
                _disposable.Remove(_categoryItems);
            _categoryItems = new CompositeDisposable();
            _disposable.Add(_categoryItems);

            foreach (var item in selectionItems)
            {
                var child = CategoriesSelectableItem.Build(item.Configure());

                Categories.Children.Add(child);
                // Ties each child's removal to the current item set, which lives in the subscription
                // set, so the next rebuild or binding context change takes these views off the page.
                _categoryItems.Add(Disposable.Create(() => Categories.Children.Remove(child)));
            }
        }

        // Builds a two-row grid. The icon spans both rows in the 26-wide column, the label sits in
        // row 0 of the star column and the amount in row 1, and a TouchEffect binds a tap anywhere
        // on the grid to SelectCommand.
        private DataTemplate CreateCategoryItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    RowDefinitions =
                    {
                        new RowDefinition { Height = 16 },
                        new RowDefinition { Height = 16 }
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = 26 },
                        new ColumnDefinition { Width = GridLength.Star }
                    }
                };
                grid.SetBinding(TouchEffect.CommandProperty, new Binding("SelectCommand", BindingMode.OneWay));

                var icon = new Image
                {
                    HeightRequest = 26,
                    Margin = new Thickness(0, 4, 0, 0),
                    VerticalOptions = LayoutOptions.Start
                };
                Grid.SetRowSpan(icon, 2);
                icon.SetBinding(Image.SourceProperty, "Item.IconUrl");
                grid.Children.Add(icon);

                var label = new Label
                {
                    Style = GetResource<Style>("LabelExtraSmall"),
                    Margin = new Thickness(6, 1, 0, 0),
                    LineBreakMode = LineBreakMode.TailTruncation,
                    MaxLines = 1,
                    TextColor = GetResource<Color>("TextSecondary")
                };
                Grid.SetColumn(label, 1);
                label.SetBinding(Label.TextProperty, "Item.Label");
                grid.Children.Add(label);

                // The amount's margin depends on the platform: a top of 3 on iOS, 0 on Android and
                // the default elsewhere.
                var amount = new Label
                {
                    Style = GetResource<Style>("LabelMedium"),
                    LineBreakMode = LineBreakMode.TailTruncation,
                    MaxLines = 1,
                    Margin = Device.RuntimePlatform == Device.iOS
                        ? new Thickness(6, 3, 0, 0)
                        : Device.RuntimePlatform == Device.Android
                            ? new Thickness(6, 0, 0, 0)
                            : default,
                    TextColor = GetResource<Color>("TextPrimary")
                };
                Grid.SetColumn(amount, 1);
                Grid.SetRow(amount, 1);
                // The amount is shown through the PriceFormat converter, resolved like the styles
                // and colours above.
                amount.SetBinding(Label.TextProperty, new Binding("Item.Amount", converter: GetResource<IValueConverter>("PriceFormat")));
                grid.Children.Add(amount);

                return grid;
            });
        }

        // Page resources take precedence, then Application.Current.Resources. A key missing from
        // both makes the application dictionary's indexer throw, and a value of another type fails
        // the cast.
        private T GetResource<T>(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return (T)value;

            return (T)Application.Current.Resources[key];
        }

        // Back-swipe handling is registered only when the view model implements
        // IViewModelSupportBackSwipe, and its registration is disposed together with the supplied
        // set.
        public override void EnableBindings(CompositeDisposable compositeDisposable)
        {
            var salesTypeDisposable = (ViewModel as IViewModelSupportBackSwipe)?.RegisterBackSwipeEvent();

            if (salesTypeDisposable != null)
                compositeDisposable.Add(salesTypeDisposable);
        }
    }
}
