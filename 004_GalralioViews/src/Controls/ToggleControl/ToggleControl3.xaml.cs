/*
 * Builds a horizontal row of toggle items from a ToggleControlViewModel and keeps the selected
 * item scrolled into view. When the binding context changes, ContentGrid is rebuilt with one
 * column and one Toggle3ItemView per view-model item. Each view is given the current colour
 * properties and kept in _toggles so that later colour changes can be pushed to it.
 * OnSizeAllocated then sets column widths from the item count and ItemWidthStrategy.
 * ToggleScrollTo waits, then scrolls ContentScrollView on the main thread when the selected child
 * sits past a width threshold.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using Galralio.Core.Common;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Controls;
using Galralio.Extensions.Forms;
using ReactiveUI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls.ToggleControl
{


    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ToggleControl3 : LightGrid
    {
        #region Constants

        /// <summary>
        /// Item count above which the many-items sizing after the strategy switch is applied.
        /// </summary>
        private const int ItemsCount = 4;
        private const int TwoItems = 2;
        private const int ThreeItems = 3;
        /// <summary>
        /// Subtracted from the allocated width before dividing it by three, so three columns fit
        /// with a little room to spare.
        /// </summary>
        private const int WidthCompensation = 10;
        private const int DefaultColumnWidth = 86;
        /// <summary>
        /// Width given to the second column when there are exactly two items; the first keeps its
        /// 86 from creation.
        /// </summary>
        private const int ColumnWidth = 188;
        /// <summary>
        /// Width per character of DisplayName under the Flexible strategy; a 7-character name gives
        /// 7 * 12 = 84.
        /// </summary>
        private const int ColumnWidthCompensation = 12;
        /// <summary>
        /// BigButton and SmallButton are passed to ToggleScrollTo as the distance from the right
        /// edge at which a selected child triggers a scroll.
        /// </summary>
        private const int BigButton = 270;
        private const int SmallButton = 170;

        #endregion

        /// <summary>
        /// vm
        /// </summary>
        private ToggleControlViewModel _viewModel;

        /// <summary>
        /// Screen internal width 
        /// </summary> 
        public double ScreenWidth { get; set; }

        #region Bindable Properties

        /// <summary>
        /// ItemBackgroundColor BindableProperty
        /// </summary>
        public static readonly BindableProperty ItemBackgroundColorProperty =
            BindableObjectExtensions.Create<Color, ToggleControl3>(
                "ItemBackgroundColor",
                c => c.ItemBackgroundColorPropertyChanged,
                (Color)CoreColors.BgControlDefault,
                BindingMode.OneTime);

        /// <summary>
        /// Set / get ItemBackgroundColor color
        /// </summary>
        public Color ItemBackgroundColor
        {
            get => (Color)GetValue(ItemBackgroundColorProperty);
            set => SetValue(ItemBackgroundColorProperty, value);
        }

        /// <summary>
        /// ItemBorderColor BindableProperty
        /// </summary>
        public static readonly BindableProperty ItemBorderColorProperty =
            BindableObjectExtensions.Create<Color, ToggleControl3>(
                "ItemBorderColor",
                c => c.ItemBorderColorChanged,
                Color.Transparent,
                BindingMode.OneTime);

        /// <summary>
        /// Set / get ItemBorderColor 
        /// </summary>
        public Color ItemBorderColor
        {
            get => (Color)GetValue(ItemBorderColorProperty);
            set => SetValue(ItemBorderColorProperty, value);
        }

        /// <summary>
        /// ItemTextColor BindableProperty
        /// </summary>
        public static readonly BindableProperty ItemTextColorProperty =
            BindableObjectExtensions.Create<Color, ToggleControl3>(
                "ItemTextColor",
                c => c.ItemTextColorChanged,
                (Color)CoreColors.TextPrimary,
                BindingMode.OneTime);

        /// <summary>
        /// Set / get ItemTextColor 
        /// </summary>
        public Color ItemTextColor
        {
            get => (Color)GetValue(ItemTextColorProperty);
            set => SetValue(ItemTextColorProperty, value);
        }

        /// <summary>
        /// SelectedItemTextColor BindableProperty
        /// </summary>
        public static readonly BindableProperty SelectedItemTextColorProperty =
            BindableObjectExtensions.Create<Color, ToggleControl3>(
                "SelectedItemTextColor",
                c => c.SelectedItemTextColorChanged,
                (Color)CoreColors.TextInverse,
                BindingMode.OneTime);

        /// <summary>
        /// Set / get SelectedItemTextColor 
        /// </summary>
        public Color SelectedItemTextColor
        {
            get => (Color)GetValue(SelectedItemTextColorProperty);
            set => SetValue(SelectedItemTextColorProperty, value);
        }

        /// <summary>
        /// SelectedItemBackgroundColor BindableProperty
        /// </summary>
        public static readonly BindableProperty SelectedItemBackgroundColorProperty =
            BindableObjectExtensions.Create<Color, ToggleControl3>(
                "SelectedItemBackgroundColor",
                c => c.SelectedItemBackgroundColorChanged,
                (Color)CoreColors.BgControlMasterPrimary,
                BindingMode.OneTime);

        /// <summary>
        /// Set / get SelectedItemBackgroundColor color
        /// </summary>
        public Color SelectedItemBackgroundColor
        {
            get => (Color)GetValue(SelectedItemBackgroundColorProperty);
            set => SetValue(SelectedItemBackgroundColorProperty, value);
        }

        /// <summary>
        /// ItemHeight BindableProperty
        /// </summary>
        public static readonly BindableProperty ItemHeightProperty =
            BindableObjectExtensions.Create<int, ToggleControl3>(
                "ItemHeight",
                c => c.OnItemHeightPropertyChanged,
                54,
                BindingMode.OneWay);

        /// <summary>
        /// Set / get ItemHeight 
        /// </summary>
        public int ItemHeight
        {
            get => (int)GetValue(ItemHeightProperty);
            set => SetValue(ItemHeightProperty, value);
        }
        
        /// <summary>
        /// ItemWidthStrategy BindableProperty
        /// </summary> 
        public static readonly BindableProperty ItemWidthStrategyProperty =
            BindableObjectExtensions.Create<ItemWidthStrategyEnum, ToggleControl3>(
                "ItemWidthStrategy",
                null,
                ItemWidthStrategyEnum.Default,
                BindingMode.OneWay);

        /// <summary>
        /// Set / get ItemWidthStrategy 
        /// </summary>
        public ItemWidthStrategyEnum ItemWidthStrategy
        {
            get => (ItemWidthStrategyEnum)GetValue(ItemWidthStrategyProperty);
            set => SetValue(ItemWidthStrategyProperty, value);
        }

        #endregion

        /// <summary>
        /// Item views built for the current Items, in column order, kept so the colour change
        /// handlers can update them.
        /// </summary>
        private readonly List<Toggle3ItemView> _toggles = new List<Toggle3ItemView>();

        public ToggleControl3()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Any other binding context leaves the previous grid and view model in place.
            if (!(BindingContext is ToggleControlViewModel vm))
            {
                return;
            }

            _viewModel = vm;

            // A blank or whitespace title hides the label instead of showing empty text.
            if (string.IsNullOrWhiteSpace(_viewModel.Title))
            {
                TitleLabel.IsVisible = false;
            }
            else
            {
                TitleLabel.Text = _viewModel.Title;
            }

            // Batching defers layout until BatchCommit, so clearing and adding every column and
            // child causes one layout pass instead of one per change.
            ContentGrid.BatchBegin();

            // Children, columns and _toggles are cleared together, so child index i, column i and
            // item i stay aligned; ToggleScrollTo relies on this when it uses SelectedIndex as a
            // child index.
            ContentGrid.Children.Clear();
            ContentGrid.ColumnDefinitions.Clear();
            _toggles.Clear();

            foreach (SelectableItemVm item in vm.Items)
            {
                // Every column starts at the default width; OnSizeAllocated resizes the columns
                // once a real width is known.
                ContentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = DefaultColumnWidth });
                
                // Colours are copied at creation because the change handlers only reach views
                // already in _toggles.
                var itemView = new Toggle3ItemView
                {
                    ItemBackgroundColor = ItemBackgroundColor,
                    ItemBorderColor = ItemBorderColor,
                    ItemTextColor = ItemTextColor,
                    SelectedItemTextColor = SelectedItemTextColor,
                    SelectedItemBackgroundColor = SelectedItemBackgroundColor,
                    BindingContext = item
                };

                _toggles.Add(itemView);

                ContentGrid.Children.Add(itemView, ContentGrid.ColumnDefinitions.Count - 1, 0);

                // The subscriptions are disposed with the view model's SubscriptionDisposables, so
                // their lifetime follows that view model and not this control.
                this
                    .WhenAnyValue(control => control._viewModel.SelectedIndex)
                    .Subscribe(index =>
                    {
                        // ScreenWidth stays 0 until the first size allocation, so the value
                        // WhenAnyValue emits on subscribe does not trigger a scroll before layout.
                        if (ScreenWidth != 0)
                        {
                            // Index 1 uses the larger threshold of 270, other indexes use 170, and
                            // the scroll waits 300 ms.
                            ToggleScrollTo(ScreenWidth, index == 1 ? BigButton : SmallButton, 300, true);
                        }
                    })
                    .DisposeWith(_viewModel.SubscriptionDisposables);
            }

            ContentGrid.BatchCommit();
        }

        /// <inheritdoc />
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Xamarin.Forms reports -1 for a size that has not been allocated yet. Sizing also
            // needs the items of a bound view model.
            if (width == -1 || _viewModel?.Items == null)
            {
                return;
            }

            ScreenWidth = width;

            SelectableItemVm[]? vmItems = _viewModel?.Items;

            //Two items layout
            if (( vmItems?.Length == TwoItems))
            {
                // With two items, only the second column is resized to 188; the first keeps 86,
                // giving columns of 86 and 188.
                for (int i = 1; i < vmItems.Count(); i++)
                {
                    ContentGrid.ColumnDefinitions[i].Width = ColumnWidth;
                }

                return;
            }

            //check role
            if (ColumnDefinitions != null && ColumnDefinitions.Count == 0)
            {
                // Returns when this control's own ColumnDefinitions (not ContentGrid's) is empty.
                return;
            }

            //Flexible role
            switch (ItemWidthStrategy)
            {
                case ItemWidthStrategyEnum.Default:

                    // The Default strategy resets every item column to 86 and skips the scroll and
                    // the many-items sizing.
                    for (int i = 0; i < vmItems?.Count(); i++)
                    {
                         ContentGrid.ColumnDefinitions[i].Width = DefaultColumnWidth;
                    }

                    return;

                case ItemWidthStrategyEnum.Flexible:
                    // The first column takes a third of the width after compensation; a width of
                    // 370 gives (370 - 10) / 3 = 120.
                    double newWidth = (width - WidthCompensation) / ThreeItems;

                    ContentGrid.ColumnDefinitions[0].Width = newWidth; 

                    // The remaining columns are sized to their text, so short names take less room
                    // than the first column.
                    for (int i = 1; i < vmItems!.Count(); i++)
                    {
                        string? text = vmItems?[i]?.DisplayName;

                        // A null DisplayName stops sizing at that column and skips the scroll.
                        // Later columns keep their previous widths.
                        if (text == null)
                        {
                            return;
                        }

                        int colWidth = text.Length * ColumnWidthCompensation;

                        ContentGrid.ColumnDefinitions[i].Width = colWidth;
                    }

                    // After 2 seconds, the selected child is centred if it starts within 170 of
                    // the right edge.
                    if (width != 0)
                    {
                        ToggleScrollTo(width, SmallButton, 2000, true);
                    }

                    break;

                case ItemWidthStrategyEnum.OneThird:

                    // OneThird makes the first column twice the default (172) and the rest 86,
                    // then returns without further sizing.
                    ContentGrid.ColumnDefinitions[0].Width = 2 * DefaultColumnWidth; 

                    for (int i = 1; i < vmItems?.Count(); i++)
                    {
                        ContentGrid.ColumnDefinitions[i].Width = DefaultColumnWidth;
                    }

                    return;
            }

            //Many items role
            if(vmItems == null || vmItems.Length <= ItemsCount)
            {
                // Only reached for Flexible, or for a strategy value with no case above, and only
                // with more than four items.
                return;
            }

            if(ItemWidthStrategy == ItemWidthStrategyEnum.OneThird)
            {
                double allocatedWidth = (width - WidthCompensation) / ThreeItems;

                foreach (var column in ContentGrid.ColumnDefinitions)
                {
                    column.Width = allocatedWidth;
                }

                ToggleScrollTo(width, WidthCompensation, 250);

                return;
            }

            var colDefaultWidth = 70;

            // Replaces the first column's width, including the width the Flexible strategy set
            // above.
            var firstColWidth = colDefaultWidth;
            ContentGrid.ColumnDefinitions[0].Width = firstColWidth;

            // With six or fewer items, the other columns keep the widths set earlier.
            if (vmItems.Length - 1 <= 5)
            {
                return;
            }

            // The width left after the first column and 6 more units is split five ways. For a
            // width of 400, (400 - 76) / 5 = 64 with integer division, so about five later columns
            // fit beside the first.
            colDefaultWidth = (int)width - (firstColWidth + 6);

            int otherColWidth = colDefaultWidth / 5;

            for (int i = 1; i < ContentGrid.ColumnDefinitions.Count; i++)
            {
                ContentGrid.ColumnDefinitions[i].Width = otherColWidth;
            }
        }

        /// <summary>
        /// Toggle scroll to active item
        /// </summary>
        /// <param name="delay">Delay time to ensure an active element is in the viewport</param>
        /// <param name="width">Screen width param</param>
        /// <param name="widthCompensation">Pixel compensation</param>
        /// <param name="isMargin">Is margin width</param>
        private void ToggleScrollTo(double width, double widthCompensation, int delay, bool isMargin = false)
        {
            // The delay runs off the UI thread; the bounds and the scroll are then handled through
            // the dispatcher, because layout values and ScrollToAsync belong to the main thread.
            Task.Run(async () =>
            {
                await Task.Delay(delay);

                Dispatcher.BeginInvokeOnMainThread(async () =>
                {
                    // SelectedIndex is read after the delay, not when the call is made, so the
                    // latest selection is the one used.
                    int index = _viewModel.SelectedIndex;

                    Grid.IGridList<View> children = ContentGrid.Children;
                    // An index outside the children, such as -1 for no selection or one left over
                    // from an earlier item list, ends the call without scrolling.
                    if (index < 0 || index >= children.Count)
                    {
                        return;
                    }

                    View element = children[index];
                    Rectangle rect = element.Bounds;

                    // Scrolls only when the child starts within widthCompensation of the right
                    // edge; children further left are taken as already visible.
                    if (element.Bounds.X >= width - widthCompensation)
                    {
                        // With isMargin, the child is centred. For width 400 and a child width of
                        // 100, the margin is 150, so a child at X 350 scrolls to 200.
                        double margin = isMargin
                            ? (width - element.Width) / 2
                            : 0;

                        // Clamped so the scroll offset never goes below 0 for children near the
                        // start.
                        double marginX = rect.X - margin < 0
                            ? 0
                            : rect.X - margin;

                        // Only the horizontal position is chosen here; Y is the child's own top.
                        await ContentScrollView.ScrollToAsync(marginX, rect.Y, true);
                    }
                });
            }).FireAndForget();
        }

        /// <summary>
        /// Each colour handler pushes the new value to the existing item views. Views created later
        /// read the property directly when they are built.
        /// </summary>
        private void ItemBackgroundColorPropertyChanged(Color oldValue, Color newValue)
        {
            foreach (var toggle in _toggles)
            {
                toggle.ItemBackgroundColor = newValue;
            }
        }

        private void ItemBorderColorChanged(Color oldValue, Color newValue)
        {
            foreach (var toggle in _toggles)
            {
                toggle.ItemBorderColor = newValue;
            }
        }

        private void ItemTextColorChanged(Color oldValue, Color newValue)
        {
            foreach (var toggle in _toggles)
            {
                toggle.ItemTextColor = newValue;
            }
        }

        private void SelectedItemBackgroundColorChanged(Color oldValue, Color newValue)
        {
            foreach (var toggle in _toggles)
            {
                toggle.SelectedItemBackgroundColor = newValue;
            }
        }

        private void SelectedItemTextColorChanged(Color oldValue, Color newValue)
        {
            foreach (var toggle in _toggles)
            {
                toggle.SelectedItemTextColor = newValue;
            }
        }

        /// <summary>
        /// Applies the item height to the content row; the item views themselves are not resized
        /// here.
        /// </summary>
        private void OnItemHeightPropertyChanged(int oldValue, int newValue)
        {
            ContentRow.Height = newValue;
        }
    }
}
