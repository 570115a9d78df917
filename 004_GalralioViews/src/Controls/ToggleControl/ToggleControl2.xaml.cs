/*
 * Builds a horizontally scrolling row of toggle items from a ToggleControlViewModel and keeps the
 * selected item in view. When the binding context changes, it rebuilds ContentGrid with one column
 * and one Toggle2ItemView per item, copies the control's colour properties onto each view, and
 * subscribes to SelectedIndex. OnSizeAllocated records the width and resizes the columns according
 * to the item count and ItemWidthStrategy. Scrolling is done by ToggleScrollTo, which waits, then
 * reads the current selection on the main thread. The colour callbacks push later changes to every
 * view already in _toggles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using Galralio.Core.Common;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Controls;
using Galralio.Extensions.Forms;
using ReactiveUI;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls.ToggleControl
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ToggleControl2 : LightGrid
    {
        /// <summary>
        /// Item count at or below which the width rules after the strategy switch stop without
        /// resizing.
        /// </summary>
        private const int ItemsCount = 4;
        private const int TwoItems = 2;
        /// <summary>
        /// Pixels taken from the allocated width before it is divided among columns, e.g. 400 wide
        /// leaves 368.
        /// </summary>
        private const int WidthCompensation = 32;
        /// <summary>
        /// Fixed column width used when ItemWidthStrategy is not Default and for the OneThird
        /// trailing columns.
        /// </summary>
        private const int DefaultColumnWidth = 75;
        /// <summary>
        /// Pixels per display-name character in Flexible mode.
        /// </summary>
        private const int ColumnWidthCompensation = 12;

        /// <summary>
        /// Set only when the binding context is a ToggleControlViewModel; ToggleScrollTo also reads
        /// it later on the main thread.
        /// </summary>
        private ToggleControlViewModel _viewModel;
        /// <summary>
        /// Holds the item views in the same order as the view model items, so the colour callbacks
        /// can reach each one.
        /// </summary>
        private readonly List<Toggle2ItemView> _toggles = new();
        /// <summary>
        /// Last allocated width. It stays zero until the first layout, and selection-driven
        /// scrolling is skipped until then.
        /// </summary>
        public double ScreenWidth { get; set; }

        public static readonly BindableProperty ItemBackgroundColorProperty =
            BindableObjectExtensions.Create<Color, ToggleControl2>(
                nameof(ItemBackgroundColor),
                c => c.ItemBackgroundColorPropertyChanged,
                CoreColors.BgControlDefault,
                BindingMode.OneTime);

        public static readonly BindableProperty ItemBorderColorProperty =
            BindableObjectExtensions.Create<Color, ToggleControl2>(
                nameof(ItemBorderColor),
                c => c.ItemBorderColorChanged,
                Color.Transparent,
                BindingMode.OneTime);

        public static readonly BindableProperty ItemTextColorProperty =
            BindableObjectExtensions.Create<Color, ToggleControl2>(
                nameof(ItemTextColor),
                c => c.ItemTextColorChanged,
                CoreColors.TextPrimary,
                BindingMode.OneTime);

        public static readonly BindableProperty SelectedItemTextColorProperty =
            BindableObjectExtensions.Create<Color, ToggleControl2>(
                nameof(SelectedItemTextColor),
                c => c.SelectedItemTextColorChanged,
                CoreColors.TextInverse,
                BindingMode.OneTime);

        public static readonly BindableProperty SelectedItemBackgroundColorProperty =
            BindableObjectExtensions.Create<Color, ToggleControl2>(
                nameof(SelectedItemBackgroundColor),
                c => c.SelectedItemBackgroundColorChanged,
                CoreColors.BgControlMasterPrimary,
                BindingMode.OneTime);

        public static readonly BindableProperty ItemHeightProperty =
            BindableObjectExtensions.Create<int, ToggleControl2>(
                nameof(ItemHeight),
                c => c.OnItemHeightPropertyChanged,
                54,
                BindingMode.OneWay);

        /// <summary>
        /// Has no change callback, so a new value only takes effect when columns are rebuilt or the
        /// next size allocation runs.
        /// </summary>
        public static readonly BindableProperty ItemWidthStrategyProperty =
            BindableObjectExtensions.Create<ItemWidthStrategyEnum, ToggleControl2>(
                nameof(ItemWidthStrategy),
                null,
                ItemWidthStrategyEnum.Default,
                BindingMode.OneWay);

        public ToggleControl2() => InitializeComponent();

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Any other binding context leaves the previous view model, columns and children
            // untouched.
            if (BindingContext is not ToggleControlViewModel viewModel)
            {
                return;
            }

            _viewModel = viewModel;

            TitleLabel.Text = _viewModel.Title;
            // Batching defers layout until every column and child has been added, instead of
            // relaying out after each one.
            ContentGrid.BatchBegin();
            ContentGrid.Children.Clear();
            ContentGrid.ColumnDefinitions.Clear();
            _toggles.Clear();

            foreach (var item in viewModel.Items)
            {
                // Non-Default strategies start every column at 75; Default sizes each column to
                // its content.
                ContentGrid.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = ItemWidthStrategy != ItemWidthStrategyEnum.Default
                        ? DefaultColumnWidth
                        : GridLength.Auto,
                });

                // Colours are copied at creation; later changes reach the view only through the
                // change callbacks below.
                var toggle2ItemView = new Toggle2ItemView
                {
                    ItemBackgroundColor = ItemBackgroundColor,
                    ItemBorderColor = ItemBorderColor,
                    ItemTextColor = ItemTextColor,
                    SelectedItemTextColor = SelectedItemTextColor,
                    SelectedItemBackgroundColor = SelectedItemBackgroundColor,
                    BindingContext = item,
                };

                _toggles.Add(toggle2ItemView);

                // The child goes into the column just added, so its index in Children matches its
                // item index, which ToggleScrollTo relies on.
                ContentGrid.Children.Add(toggle2ItemView, ContentGrid.ColumnDefinitions.Count - 1, 0);

                // A subscription is made for every item, each owned by the view model's
                // CommandDisposables. WhenAnyValue also emits the current index on subscribe. A
                // selection at index 1 uses compensation 270, any other index 170, with a 300 ms
                // delay.
                this.WhenAnyValue(vm => vm._viewModel.SelectedIndex)
                    .Subscribe(index =>
                    {
                        if (ScreenWidth != 0.0)
                        {
                            var widthCompensation = index == 1 ? 270 : 170;

                            ToggleScrollTo(ScreenWidth, widthCompensation, 300, isMargin: true);
                        }
                    })
                    .DisposeWith(_viewModel.CommandDisposables);
            }

            ContentGrid.BatchCommit();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // A width of -1 means no real size has been allocated yet; without items there are no
            // columns to size.
            if (width == -1 || _viewModel?.Items is null)
            {
                return;
            }
            
            ScreenWidth = width;

            var items = _viewModel?.Items;

            // With exactly two items, column 0 keeps its initial width and column 1 gets an equal
            // share, e.g. width 400 gives (400 - 32) / 2 = 184.
            if (items is not null && items.Length == TwoItems)
            {
                // Оставить первую колонку, остальные сделать по ширине экрана.
                for (var i = 1; i < items.Count(); i++)
                {
                    var columnWidth = (width - WidthCompensation) / items.Length;

                    ContentGrid.ColumnDefinitions[i].Width = columnWidth;
                }

                return;
            }

            // Checks this control's own column definitions, not ContentGrid's. When there are
            // none, it only scrolls to the selection and leaves the columns alone.
            if (ColumnDefinitions is { Count: 0 })
            {
                // Скролл до выделенного айтема если колонок нет
                if (ScreenWidth != 0.0)
                {
                    var widthCompensation = _viewModel.SelectedIndex == 1 ? 270 : 170;

                    ToggleScrollTo(ScreenWidth, widthCompensation, 300, isMargin: true);
                }

                return;
            }

            switch (ItemWidthStrategy)
            {
                // Resets every column to content size and stops, so no scrolling happens here.
                case ItemWidthStrategyEnum.Default:
                    for (var i = 0; i < items?.Count(); i++)
                    {
                        ContentGrid.ColumnDefinitions[i].Width = GridLength.Auto;
                    }

                    return;
                case ItemWidthStrategyEnum.Flexible: // Первая колонка - 1/3, остальные - по длине текста внутри
                    // Example: width 400 makes the first column (400 - 32) / 3 ≈ 122.7.
                    var colWidth = (width - WidthCompensation) / 3;

                    ContentGrid.ColumnDefinitions[0].Width = colWidth;

                    var flexibleItems = _viewModel?.Items;

                    for (var i = 1; i < flexibleItems?.Count(); i++)
                    {
                        var displayName = flexibleItems[i].DisplayName;

                        // A missing display name stops sizing at that column, leaves later columns
                        // as they were, and skips the scroll below.
                        if (displayName is null)
                        {
                            return;
                        }

                        // Example: a seven-character name gives a column 7 * 12 = 84 wide.
                        var width1 = displayName.Length * ColumnWidthCompensation;

                        ContentGrid.ColumnDefinitions[i].Width = width1;
                    }

                    // Скролл до выделенного айтема
                    if (width != 0.0)
                    {
                        // Uses a longer 2000 ms delay before reading the selection and scrolling.
                        ToggleScrollTo(width, widthCompensation: 170, 2000, isMargin: true);
                    }
                    break;
                case ItemWidthStrategyEnum.OneThird:
                    // Column 0 is fixed at 150 and every other column at 75, and the method stops
                    // without scrolling.
                    const int compensationWidth = 150;

                    ContentGrid.ColumnDefinitions[0].Width = compensationWidth;

                    for (var i = 1; i < items?.Count(); i++)
                    {
                        ContentGrid.ColumnDefinitions[i].Width = DefaultColumnWidth;
                    }

                    return;
            }

            // Only cases that fall out of the switch reach here. Five or more items are needed to
            // continue.
            if (items is null || items.Length <= ItemsCount)
            {
                return;
            }

            if (ItemWidthStrategy == ItemWidthStrategyEnum.OneThird)
            {
                var columnWidth = (width - WidthCompensation) / 3;

                foreach (var column in ContentGrid.ColumnDefinitions)
                {
                    column.Width = columnWidth;
                }

                ToggleScrollTo(width, widthCompensation: WidthCompensation, 250);
            }
            else
            {
                // Column 0 gets 70. The remaining columns are resized only when more than five of
                // them exist.
                var columnWidth = 70;
                const int widthLeft = 6;
                const int visibleItemsCount = 5;

                var firstColumnWidth = columnWidth;

                ContentGrid.ColumnDefinitions[0].Width = firstColumnWidth;

                if (items.Length - 1 <= visibleItemsCount)
                {
                    return;
                }

                // Example: width 400 with eight items leaves 400 - 76 = 324, so each later column
                // is (int)(324 / 5) = 64.
                width -= firstColumnWidth + widthLeft;
                columnWidth = (int) (width / visibleItemsCount);

                for (var i = 1; i < ContentGrid.ColumnDefinitions.Count; i++)
                {
                    ContentGrid.ColumnDefinitions[i].Width = columnWidth;
                }
            }
        }

        /// <summary>
        /// Schedules a delayed scroll that brings the selected child into view if its left edge
        /// lies past width - widthCompensation. The caller is not blocked, and its result is not
        /// awaited.
        /// </summary>
        private void ToggleScrollTo(double width, double widthCompensation, int delay, bool isMargin = false)
        {
            Task.Run(async () =>
            {
                // The delay lets layout settle so that child bounds are current when they are
                // read.
                await Task.Delay(delay);

                // The selection and bounds are read on the main thread after the delay, so the
                // latest SelectedIndex is used, not the one at scheduling time.
                Dispatcher.BeginInvokeOnMainThread(async () =>
                {
                    var index = _viewModel.SelectedIndex;
                    var children = ContentGrid.Children;

                    // An index of -1 or beyond the child count means nothing is selected or the
                    // children were rebuilt, so no scroll happens.
                    if (index < 0 || index >= children.Count)
                    {
                        return;
                    }

                    var view = children[index];
                    var viewBound = view.Bounds;

                    // Example: width 400 and compensation 170 give a threshold of 230, so a child
                    // at X 250 triggers a scroll while one at X 200 does not.
                    if (view.Bounds.X >= width - widthCompensation)
                    {
                        // With isMargin, the offset centres the child: a child 80 wide in width
                        // 400 gets (400 - 80) / 2 = 160, so X 250 scrolls to 90.
                        var offset = isMargin
                            ? (width - view.Width) / 2
                            : 0;

                        // Clamped at zero so that items near the start never request a negative
                        // scroll position.
                        var x = viewBound.X - offset < 0.0 ? 0.0 : viewBound.X - offset;

                        await ContentScrollView.ScrollToAsync(x, viewBound.Y, animated: true);
                    }
                });
            }).FireAndForget();
        }

        /// <summary>
        /// This callback and the next four apply a new colour to every item view already created;
        /// views created later read the property at construction instead.
        /// </summary>
        private void ItemBackgroundColorPropertyChanged(Color oldValue, Color newValue)
        {
            foreach (var toggle2 in _toggles)
            {
                toggle2.ItemBackgroundColor = newValue;
            }
        }

        private void ItemBorderColorChanged(Color oldValue, Color newValue)
        {
            foreach (var toggle2 in _toggles)
            {
                toggle2.ItemBorderColor = newValue;
            }
        }

        private void ItemTextColorChanged(Color oldValue, Color newValue)
        {
            foreach (var toggle2 in _toggles)
            {
                toggle2.ItemTextColor = newValue;
            }
        }

        private void SelectedItemBackgroundColorChanged(Color oldValue, Color newValue)
        {
            foreach (var toggle2 in _toggles)
            {
                toggle2.SelectedItemBackgroundColor = newValue;
            }
        }

        private void SelectedItemTextColorChanged(Color oldValue, Color newValue)
        {
            foreach (var toggle2 in _toggles)
            {
                toggle2.SelectedItemTextColor = newValue;
            }
        }

        /// <summary>
        /// Keeps the row, the scroll view and the grid at the same height, so items are neither
        /// clipped nor stretched.
        /// </summary>
        private void OnItemHeightPropertyChanged(int oldValue, int newValue)
        {
            ContentRow.Height = newValue;

            ContentScrollView.HeightRequest = ContentGrid.HeightRequest = newValue;
        }

        public Color ItemBackgroundColor
        {
            get => (Color) GetValue(ItemBackgroundColorProperty);
            set => SetValue(ItemBackgroundColorProperty, value);
        }

        public Color ItemBorderColor
        {
            get => (Color) GetValue(ItemBorderColorProperty);
            set => SetValue(ItemBorderColorProperty, value);
        }

        public Color ItemTextColor
        {
            get => (Color) GetValue(ItemTextColorProperty);
            set => SetValue(ItemTextColorProperty, value);
        }

        public Color SelectedItemTextColor
        {
            get => (Color) GetValue(SelectedItemTextColorProperty);
            set => SetValue(SelectedItemTextColorProperty, value);
        }

        public Color SelectedItemBackgroundColor
        {
            get => (Color) GetValue(SelectedItemBackgroundColorProperty);
            set => SetValue(SelectedItemBackgroundColorProperty, value);
        }

        public int ItemHeight
        {
            get => (int) GetValue(ItemHeightProperty);
            set => SetValue(ItemHeightProperty, value);
        }

        public ItemWidthStrategyEnum ItemWidthStrategy
        {
            get => (ItemWidthStrategyEnum) GetValue(ItemWidthStrategyProperty);
            set => SetValue(ItemWidthStrategyProperty, value);
        }
    }
}
