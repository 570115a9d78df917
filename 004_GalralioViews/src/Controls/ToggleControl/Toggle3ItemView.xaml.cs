/*
 * Shows one selectable item (a name and an optional description) as a tappable, bordered toggle
 * whose text and background colors follow the bound item's selection state. When the binding
 * context becomes a matching item view model, the view fills its labels, wires a tap to the item's
 * select command and subscribes to IsSelected to swap between the normal and selected colors. The
 * five color properties can also change at any time; their handlers repaint only when the change
 * matches the current selection state, reading IsSelected from the binding context.
 */
using System;
using System.Linq.Expressions;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Galralio.Core.Common;
using Galralio.Core.ViewModels.Auction.Items;
using Galralio.Core.ViewModels.Common;
using Galralio.Effects;
using Galralio.Extensions.Forms;
using ReactiveUI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls.ToggleControl
{
    public partial class Toggle3ItemView : Grid
    {
        /// <summary>
        /// Each property gets a default color and a change handler picked by the lambda;
        /// ItemBorderColor drives the BorderEffect border, and the others feed the normal or
        /// selected styling.
        /// </summary>
        public static readonly BindableProperty ItemBackgroundColorProperty = BindableObjectExtensions.Create<Color, Toggle3ItemView>(
            nameof(ItemBackgroundColor), c => c.ItemBackgroundColorPropertyChanged, CoreColors.BgControlDefault);

        public static readonly BindableProperty ItemBorderColorProperty = BindableObjectExtensions.Create<Color, Toggle3ItemView>(
            nameof(ItemBorderColor), c => c.ItemBorderColorChanged, Color.Transparent);

        public static readonly BindableProperty ItemTextColorProperty = BindableObjectExtensions.Create<Color, Toggle3ItemView>(
            nameof(ItemTextColor), c => c.ItemTextColorPropertyChanged, CoreColors.TextPrimary);

        public static readonly BindableProperty SelectedItemTextColorProperty = BindableObjectExtensions.Create<Color, Toggle3ItemView>(
            nameof(SelectedItemTextColor), c => c.SelectedItemTextColorPropertyChanged, CoreColors.TextPrimary);

        public static readonly BindableProperty SelectedItemBackgroundColorProperty = BindableObjectExtensions.Create<Color, Toggle3ItemView>(
            nameof(SelectedItemBackgroundColor), c => c.SelectedItemBackgroundColorPropertyChanged, CoreColors.BgControlMasterPrimary);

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

        private TapGestureRecognizer _tapRecognizer;

        private readonly SerialDisposable _selectionSubscription = new SerialDisposable();

        public Toggle3ItemView()
        {
            InitializeComponent();

            // At this point ItemBorderColor still holds its default of Transparent; later changes
            // reach the effect through ItemBorderColorChanged.
            BorderEffect.SetBorderColor(this, ItemBorderColor);
            BorderEffect.SetBorderWidth(this, 1);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Any other binding context, including null, returns here and leaves the previous tap
            // recognizer and selection subscription in place.
            if (!(BindingContext is SelectableItemVm<AdditionalInfoSelectableItemViewModel> vm)) return;

            Label.Text = vm.Item.DisplayName;
            InfoLabel.Text = vm.Item.Description;
            InfoLabel.IsVisible = !string.IsNullOrWhiteSpace(vm.Item.Description);

            // The previous recognizer is removed on every matching binding-context change, so only
            // the current item's select command runs on a tap.
            if (_tapRecognizer != null) Toggle.GestureRecognizers.Remove(_tapRecognizer);
            var recognizer = new TapGestureRecognizer();
            recognizer.Command = vm.SelectCommand;
            Toggle.GestureRecognizers.Add(recognizer);
            _tapRecognizer = recognizer;

            // Assigning to the SerialDisposable disposes the previous item's subscription.
            // StartWith paints the current state at once, and DistinctUntilChanged drops the
            // repeat of that value that WhenAnyValue emits on subscribe. The subscription is also
            // added to the view model's own disposables.
            _selectionSubscription.Disposable = vm.WhenAnyValue(a => a.IsSelected)
                .StartWith(vm.IsSelected)
                .DistinctUntilChanged()
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(val =>
                {
                    if (val)
                    {
                        Label.TextColor = SelectedItemTextColor;
                        SetBackgroundColor(SelectedItemBackgroundColor);
                    }
                    else
                    {
                        Label.TextColor = ItemTextColor;
                        SetBackgroundColor(ItemBackgroundColor);
                    }
                })
                .DisposeWith(vm.SubscriptionDisposables);
        }

        /// <summary>
        /// Reads selection through the non-generic SelectableItemVm and gives false when there is
        /// no such context.
        /// </summary>
        private bool IsSelected()
        {
            var result = false;

            if (BindingContext is SelectableItemVm vm) result = vm.IsSelected;

            return result;
        }

        private void ItemBorderColorChanged(Color oldValue, Color newValue)
        {
            BorderEffect.SetBorderColor(this, newValue);
        }

        /// <summary>
        /// A normal-state color changed while the item is selected is not applied now; the
        /// subscription reads it the next time IsSelected becomes false.
        /// </summary>
        private void ItemBackgroundColorPropertyChanged(Color oldValue, Color newValue)
        {
            if (!IsSelected()) SetBackgroundColor(newValue);
        }

        private void ItemTextColorPropertyChanged(Color oldValue, Color newValue)
        {
            if (!IsSelected()) Label.TextColor = newValue;
        }

        /// <summary>
        /// Same rule for the selected state: the new color shows only when the item is selected
        /// now, or once it becomes selected.
        /// </summary>
        private void SelectedItemTextColorPropertyChanged(Color oldValue, Color newValue)
        {
            if (IsSelected()) Label.TextColor = newValue;
        }

        private void SelectedItemBackgroundColorPropertyChanged(Color oldValue, Color newValue)
        {
            if (IsSelected()) SetBackgroundColor(newValue);
        }

        /// <summary>
        /// The background is always set as BorderEffect's content color rather than the Grid's
        /// BackgroundColor, so every state change goes through this method.
        /// </summary>
        private void SetBackgroundColor(Color value)
        {
            BorderEffect.SetBackgroundContentColor(this, value);
        }
    }
}
