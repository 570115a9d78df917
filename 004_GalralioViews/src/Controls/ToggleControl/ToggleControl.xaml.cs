/*
 * Builds a horizontally scrolling row of toggle items from a ToggleControlViewModel and keeps the
 * selected item in view. When the binding context becomes such a view model, the grid is rebuilt
 * with one column and one ToggleItemView per item, styled from the control's color properties. A
 * subscription to SelectedIndex starts a scroll. Each layout pass then sizes the columns from the
 * item count and ItemWidthStrategy and may also start a scroll. ScreenWidth, recorded during
 * layout, is shared between the column sizing and the selection subscription.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using Galralio.Core.Common;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Controls;
using Galralio.Extensions.Forms;
using ReactiveUI;
using Xamarin.Forms;

namespace Galralio.Views.Controls.ToggleControl
{
    public partial class ToggleControl : LightGrid
    {
        /// <summary>
        /// Sizing constants used by OnSizeAllocated. ItemsCount - 1 gives the divisor 3 for
        /// one-third columns, WidthCompensation is subtracted from the width before dividing, and
        /// ColumnWidthCompensation is multiplied by a display name's character count.
        /// </summary>
        private const int ItemsCount              = 4;
        private const int TwoItems                = 2;
        private const int WidthCompensation       = 32;
        private const int ColumnWidthCompensation = 12;

        /// <summary>
        /// The change handlers named in these lambdas forward a new color to every item view
        /// already built. Views built later copy the current values when they are created.
        /// </summary>
        public static readonly BindableProperty ItemBackgroundColorProperty = BindableObjectExtensions.Create<Color, ToggleControl>(nameof(ItemBackgroundColor), c => c.ItemBackgroundColorPropertyChanged, CoreColors.BgControlDefault, BindingMode.OneTime);
        public static readonly BindableProperty ItemBorderColorProperty     = BindableObjectExtensions.Create<Color, ToggleControl>(nameof(ItemBorderColor), c => c.ItemBorderColorChanged, Color.Transparent, BindingMode.OneTime);
        public static readonly BindableProperty ItemTextColorProperty       = BindableObjectExtensions.Create<Color, ToggleControl>(nameof(ItemTextColor), c => c.ItemTextColorChanged, CoreColors.TextPrimary, BindingMode.OneTime);
        public static readonly BindableProperty SelectedItemTextColorProperty = BindableObjectExtensions.Create<Color, ToggleControl>(nameof(SelectedItemTextColor), c => c.SelectedItemTextColorChanged, CoreColors.TextInverse, BindingMode.OneTime);

        public static readonly BindableProperty SelectedItemBackgroundColorProperty = BindableObjectExtensions.Create<Color, ToggleControl>(nameof(SelectedItemBackgroundColor), c => c.SelectedItemBackgroundColorChanged, CoreColors.BgControlMasterPrimary, BindingMode.OneTime);

        /// <summary>
        /// The handler applies the value straight to ContentRow.Height, so the row starts at 54
        /// unless the value is set.
        /// </summary>
        public static readonly BindableProperty ItemHeightProperty = BindableObjectExtensions.Create<int, ToggleControl>(nameof(ItemHeight), c => c.OnItemHeightPropertyChanged, defaultValue: 54);

        /// <summary>
        /// No change handler is given here. The strategy is only read in OnSizeAllocated, so a new
        /// value takes effect on the next layout pass.
        /// </summary>
        public static readonly BindableProperty ItemWidthStrategyProperty =
            BindableObjectExtensions.Create<ItemWidthStrategyEnum, ToggleControl>(nameof(ItemWidthStrategy), defaultValue: ItemWidthStrategyEnum.Default);

        /// <summary>
        /// Assigned only when the binding context is a ToggleControlViewModel. Any other context
        /// returns early and leaves the previous view model and its items in place.
        /// </summary>
        private ToggleControlViewModel _viewModel;

        public Color ItemBackgroundColor
        {
            get => (Color)GetValue(ItemBackgroundColorProperty);
            set => SetValue(ItemBackgroundColorProperty, value);
        }

        public Color ItemBorderColor
        {
            get => (Color)GetValue(ItemBorderColorProperty);

            set => SetValue(ItemBorderColorProperty, value);
        }

        public Color ItemTextColor
        {
            get => (Color)GetValue(ItemTextColorProperty);

            set => SetValue(ItemTextColorProperty, value);
        }

        public Color SelectedItemTextColor
        {
            get => (Color)GetValue(SelectedItemTextColorProperty);
            set => SetValue(SelectedItemTextColorProperty, value);
        }

        public Color SelectedItemBackgroundColor
        {
            get => (Color)GetValue(SelectedItemBackgroundColorProperty);
            set => SetValue(SelectedItemBackgroundColorProperty, value);
        }

        public int ItemHeight
        {
            get => (int)GetValue(ItemHeightProperty);
            set => SetValue(ItemHeightProperty, value);
        }

        public ItemWidthStrategyEnum ItemWidthStrategy
        {
            get => (ItemWidthStrategyEnum)GetValue(ItemWidthStrategyProperty);
            set => SetValue(ItemWidthStrategyProperty, value);
        }

        /// <summary>
        /// Stays 0 until the first real size allocation, and the selection subscription skips
        /// scrolling while it is 0.
        /// </summary>
        public double ScreenWidth { get; set; }

        /// <summary>
        /// Mirrors the item views in ContentGrid so the color handlers can reach them. It is
        /// cleared together with the grid's children.
        /// </summary>
        private readonly List<ToggleItemView> _toggles = new();

        public ToggleControl()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext is not ToggleControlViewModel vm)
            {
                return;
            }

            _viewModel = vm;
            TitleLabel.Text = _viewModel.Title;

            // BatchBegin and BatchCommit bracket the clear-and-rebuild so the grid's changes are
            // applied together.
            ContentGrid.BatchBegin();
            ContentGrid.Children.Clear();
            ContentGrid.ColumnDefinitions.Clear();
            // Clearing the list along with the children keeps the color handlers from updating
            // views that are no longer shown.
            _toggles.Clear();

            foreach (var thisItem in vm.Items)
            {
                ContentGrid.ColumnDefinitions.Add(new ColumnDefinition
                                                  {
                                                      Width = GridLength.Star,
                                                  });

                var toggleItemView = new ToggleItemView
                                     {
                                         ItemBackgroundColor         = ItemBackgroundColor,
                                         ItemBorderColor             = ItemBorderColor,
                                         ItemTextColor               = ItemTextColor,
                                         SelectedItemTextColor       = SelectedItemTextColor,
                                         SelectedItemBackgroundColor = SelectedItemBackgroundColor,
                                         BindingContext              = thisItem
                                     };

                _toggles.Add(toggleItemView);
                // The column count minus one is the column just added, so item i lands in column i
                // of row 0.
                ContentGrid.Children.Add(toggleItemView, ContentGrid.ColumnDefinitions.Count - 1, 0);

                // WhenAnyValue also emits the current SelectedIndex on subscribe. When a width is
                // known, index 1 scrolls with a threshold of 270 and any other index with 170,
                // after a 300 ms delay. For example, with ScreenWidth 400 and index 2, the
                // centered-margin path is taken once the selected child starts at or beyond x =
                // 230. The subscription's lifetime is tied to the view model's CommandDisposables.
                this.WhenAnyValue(vm => vm._viewModel.SelectedIndex)
                    .Subscribe(index =>
                               {
                                   if (ScreenWidth != 0)
                                   {
                                       ToggleScrollTo(ScreenWidth, index == 1 ? 270 : 170, 300, true);
                                   }
                               })
                    .DisposeWith(_viewModel.CommandDisposables);
            }

            ContentGrid.BatchCommit();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Width is -1 before the first real layout. Sizing also needs a bound view model with
            // a non-null item array.
            if (width == -1 || _viewModel?.Items is not { } items)
            {
                return;
            }

            ScreenWidth = width;

            // With exactly two items only column 1 gets a fixed width, and column 0 keeps its star
            // width. For example, width 400 gives column 1 a width of (400 - 32) / 2 = 184.
            if (items?.Length == TwoItems)
            {
                for (var i = 1; i < items.Count(); i++)
                {
                    double size = (width - WidthCompensation) / items.Length;
                    ContentGrid.ColumnDefinitions[i].Width = size;
                }
            }
            else
            {
                // Flexible sets column 0 to a third of the compensated width and sizes every other
                // column by its label length. For example, width 392 gives column 0 a width of
                // 120, and "Weekly" gives a column of 6 * 12 = 72.
                if (ItemWidthStrategy == ItemWidthStrategyEnum.Flexible)
                {
                    double size = (width - WidthCompensation) / (ItemsCount - 1);
                    ContentGrid.ColumnDefinitions[0].Width = size;

                    for (var i = 1; i < _viewModel?.Items?.Count(); i++)
                    {
                        string displayName = _viewModel?.Items?[i].DisplayName;

                        if (displayName == null)
                        {
                            // A null display name leaves the whole method. Later columns, the
                            // scroll below and the more-than-four-items branch are then all
                            // skipped for this pass.
                            return;
                        }

                        int columnSize = displayName.Length * ColumnWidthCompensation;
                        ContentGrid.ColumnDefinitions[i].Width = columnSize;
                    }

                    // Flexible layouts scroll after a 2000 ms delay with threshold 170 and
                    // centering margin.
                    if (width != 0)
                    {
                        ToggleScrollTo(width, 170, 2000, true);
                    }
                }

                // This check is not an alternative to the Flexible block. With more than four
                // items it runs after it, and the non-OneThird branch then overwrites column 0 and
                // possibly the other columns again.
                if (items.Length > ItemsCount)
                {
                    if (ItemWidthStrategy == ItemWidthStrategyEnum.OneThird)
                    {
                        double size = (width - WidthCompensation) / (ItemsCount - 1);

                        foreach (ColumnDefinition colDef in ContentGrid.ColumnDefinitions)
                        {
                            colDef.Width = size;
                        }

                        // OneThird gives every column the same third of the width and scrolls
                        // after 250 ms with threshold 32 and no margin.
                        ToggleScrollTo(width, WidthCompensation, delay: 250);
                    }
                    else
                    {
                        // For example, width 396 gives screenWidth 360 and oneThird 120.
                        double screenWidth = width - WidthCompensation - 4;
                        double oneThird    = screenWidth / (ItemsCount - 1);

                        // give space for first item
                        ContentGrid.ColumnDefinitions[0].Width = oneThird;

                        // Only with seven or more items are the remaining columns resized. With
                        // width 396 the remaining width is 360 - (120 + 6) = 234, so each later
                        // column gets 234 / 5 = 46.8. With five or six items only column 0
                        // changes, and the others keep their earlier widths.
                        if (items.Length - 1 > 5)
                        {
                            screenWidth -= oneThird + 6;
                            double remainItemsWidth = screenWidth / 5;

                            for (var i = 1; i < ContentGrid.ColumnDefinitions.Count; i++)
                            {
                                ContentGrid.ColumnDefinitions[i].Width = remainItemsWidth;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Waits for the delay on a background task, then scrolls on the main thread so the
        /// selected child is shown. If the child starts at or beyond width - widthCompensation, the
        /// scroll goes to its X minus an optional centering margin, floored at 0. Otherwise the
        /// ScrollView centers the child itself.
        /// </summary>
        private void ToggleScrollTo(double width, double widthCompensation, int delay, bool isMargin = false)
        {
            Task.Run(async () =>
                     {
                         await Task.Delay(delay);

                         Dispatcher.BeginInvokeOnMainThread(async () =>
                                                            {
                                                                // The upper bound is the last child, so the
                                                                // selected index is pulled up to zero when negative
                                                                // and capped at the last index.
                                                                if (ContentGrid.Children.Count == 0)
                                                                {
                                                                    return;
                                                                }

                                                                int itemIndex      = Math.Clamp(_viewModel.SelectedIndex, 0, ContentGrid.Children.Count - 1);
                                                                View childrenView  = ContentGrid.Children[itemIndex];
                                                                Rectangle rectangle = childrenView.Bounds;

                                                                // For example, with width 400, threshold 170, a
                                                                // child at X 300 that is 100 wide, and isMargin set,
                                                                // the margin is (400 - 100) / 2 = 150 and the scroll
                                                                // goes to x = 150.
                                                                if (childrenView.Bounds.X >= width - widthCompensation)
                                                                {
                                                                    double marginValue = isMargin ? (width - childrenView.Width) / 2 : 0;
                                                                    double finalWidth  = rectangle.X - marginValue < 0 ? 0 : rectangle.X - marginValue;

                                                                    await ContentScrollView.ScrollToAsync(finalWidth, rectangle.Y, true);
                                                                }
                                                                else
                                                                {
                                                                    await ContentScrollView.ScrollToAsync(childrenView, ScrollToPosition.Center, true);
                                                                }
                                                            });
                     }).FireAndForget();
        }

        /// <summary>
        /// Each color handler below pushes the new value to every item view in _toggles.
        /// </summary>
        private void ItemBackgroundColorPropertyChanged(Color oldValue, Color newValue)
        {
            foreach (ToggleItemView view in _toggles)
            {
                view.ItemBackgroundColor = newValue;
            }
        }

        private void ItemBorderColorChanged(Color oldValue, Color newValue)
        {
            foreach (ToggleItemView view in _toggles)
            {
                view.ItemBorderColor = newValue;
            }
        }

        private void ItemTextColorChanged(Color oldValue, Color newValue)
        {
            foreach (ToggleItemView view in _toggles)
            {
                view.ItemTextColor = newValue;
            }
        }

        private void SelectedItemBackgroundColorChanged(Color oldValue, Color newValue)
        {
            foreach (ToggleItemView view in _toggles)
            {
                view.SelectedItemBackgroundColor = newValue;
            }
        }

        private void SelectedItemTextColorChanged(Color oldValue, Color newValue)
        {
            foreach (ToggleItemView view in _toggles)
            {
                view.SelectedItemTextColor = newValue;
            }
        }

        private void OnItemHeightPropertyChanged(int oldValue, int newValue)
        {
            // ContentRow is the grid row that holds the items, so this sets the item height
            // directly.
            ContentRow.Height = newValue;
        }
    }
}
