/*
 * Shows one selectable toggle option as a label whose text and background colors follow the
 * IsSelected state of a SelectableItemVm binding context. Five bindable color properties hold the
 * normal and selected palettes, and the border and backgrounds are applied through BorderEffect
 * rather than the label's own background. Each time the binding context changes, the view drops
 * its old subscription and subscribes to the new model's IsSelected, repainting on the main
 * thread. Each color property's change callback repaints only when that color belongs to the
 * current state.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Galralio.Core.Common;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Effects;
using Galralio.Extensions.Forms;
using ReactiveUI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls.ToggleControl
{
    public partial class ToggleItemView : Label
    {
        public static readonly BindableProperty ItemBackgroundColorProperty = BindableObjectExtensions.Create<Color, ToggleItemView>("ItemBackgroundColor", c => c.ItemBackgroundColorPropertyChanged, CoreColors.BgControlDefault);
        public static readonly BindableProperty ItemBorderColorProperty = BindableObjectExtensions.Create<Color, ToggleItemView>("ItemBorderColor", c => c.ItemBorderColorChanged, Color.Transparent);
        public static readonly BindableProperty ItemTextColorProperty = BindableObjectExtensions.Create<Color, ToggleItemView>("ItemTextColor", c => c.ItemTextColorPropertyChanged, CoreColors.TextPrimary);
        public static readonly BindableProperty SelectedItemTextColorProperty = BindableObjectExtensions.Create<Color, ToggleItemView>("SelectedItemTextColor", c => c.SelectedItemTextColorPropertyChanged, CoreColors.TextInverse);
        public static readonly BindableProperty SelectedItemBackgroundColorProperty = BindableObjectExtensions.Create<Color, ToggleItemView>("SelectedItemBackgroundColor", c => c.SelectedItemBackgroundColorPropertyChanged, CoreColors.BgControlMasterPrimary);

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


        /// <summary>
        /// Holds the current model subscription; assigning a new Disposable, including null,
        /// disposes the one held before, so only one model drives the colors at a time.
        /// </summary>
        private readonly SerialDisposable _selectionSubscription = new SerialDisposable();

        public ToggleItemView()
        {
            InitializeComponent();

            // No color has been set yet at construction, so the border starts with the Transparent
            // default; later border changes arrive through ItemBorderColorChanged.
            BorderEffect.SetBorderColor(this, ItemBorderColor);
            BorderEffect.SetBorderWidth(this, 1); 
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Clearing first means that a null context, or one that is not a SelectableItemVm,
            // leaves no subscription to the previous model.
            _selectionSubscription.Disposable = null;

            if (!(BindingContext is SelectableItemVm model)) return;
            // StartWith applies the current state at once, and DistinctUntilChanged drops the
            // duplicate when WhenAnyValue also emits that value. The subscription lives in the
            // model's disposables and is also disposed when this view's binding context changes.
            _selectionSubscription.Disposable = model
                .WhenAnyValue(a => a.IsSelected)
                .StartWith(model.IsSelected)
                .DistinctUntilChanged()
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(val =>
                {
                    // For example, with default colors, when IsSelected becomes true the text
                    // takes TextInverse and the background BgControlMasterPrimary; when it is
                    // false, they take TextPrimary and BgControlDefault.
                    if (val)
                    {
                        TextColor = SelectedItemTextColor;
                        SetBackgroundColor(SelectedItemBackgroundColor);
                    }
                    else
                    {
                        TextColor = ItemTextColor;
                        SetBackgroundColor(ItemBackgroundColor);
                    }
                })
                .DisposeWith(model.SubscriptionDisposables);
        }

        /// <summary>
        /// A missing context, or one that is not a SelectableItemVm, counts as unselected, so the
        /// color callbacks then apply the normal palette.
        /// </summary>
        private bool IsSelected()
        {
            var isSelected = false;
            if (BindingContext is SelectableItemVm model) isSelected = model.IsSelected;

            return isSelected;
        }

        private void ItemBorderColorChanged(Color oldValue, Color newValue)
        {
            BorderEffect.SetBorderColor(this, newValue);
        }

        /// <summary>
        /// Only the palette of the current state is applied; a change to the other palette is
        /// stored and used the next time the subscription repaints on a state change.
        /// </summary>
        private void ItemBackgroundColorPropertyChanged(Color oldValue, Color newValue)
        {
            if(!IsSelected()) SetBackgroundColor(newValue);
        }

        private void ItemTextColorPropertyChanged(Color oldValue, Color newValue)
        {
            if (!IsSelected()) TextColor = newValue;
        }

        private void SelectedItemTextColorPropertyChanged(Color oldValue, Color newValue)
        {
            if (IsSelected()) TextColor = newValue;
        }

        private void SelectedItemBackgroundColorPropertyChanged(Color oldValue, Color newValue)
        {
            if (IsSelected()) SetBackgroundColor(newValue);
        }

        /// <summary>
        /// The background goes through BorderEffect's content color rather than the label's
        /// BackgroundColor property.
        /// </summary>
        private void SetBackgroundColor(Color value)
        {
            BorderEffect.SetBackgroundContentColor(this, value);
        }
    }
}
