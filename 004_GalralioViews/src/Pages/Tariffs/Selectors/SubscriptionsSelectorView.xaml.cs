/*
 * Lays out a bindable array of subscription items as a row of equal-width buttons and styles at
 * most one of them as selected. When the binding context changes and Items is set, the view adds
 * one star column and one button per item in array order and records the buttons in _buttons.
 * Tapping a button writes its item into SelectedItem, whose change callback repaints every button
 * with either the selected or the normal colour pair. Four colour properties supply the text and
 * background colours for both states and are read at each repaint.
 */
using System.Collections.Generic;
using Galralio.Core.Common;
using Galralio.Core.ViewModels.Subscriptions.Items;
using Galralio.Extensions.Forms;
using Galralio.Views.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Tariffs.Selectors
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubscriptionsSelectorView
    {
        /// <summary>
        /// Its change callback repaints all buttons. A value set before the buttons exist shows
        /// only once OnBindingContextChanged builds them.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableObjectExtensions.Create<SubscriptionsSelectorItemViewModel, SubscriptionsSelectorView>(
                nameof(SelectedItem), view => view.SelectedItemPropertyChanged, defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Setting Items alone builds no buttons. Buttons are made only in OnBindingContextChanged,
        /// so Items must already hold its array when the binding context changes.
        /// </summary>
        public static readonly BindableProperty ItemsProperty =
            BindableObjectExtensions.Create<SubscriptionsSelectorItemViewModel[], SubscriptionsSelectorView>(
                nameof(Items), view => view.ItemsPropertyChanged, defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// These colours are read each time a button is repainted, so a later change to any of them
        /// shows only at the next selection change.
        /// </summary>
        public static readonly BindableProperty TextColorProperty =
            BindableObjectExtensions.Create<Color, SubscriptionsSelectorView>(nameof(TextColor), defaultBindingMode: BindingMode.OneTime);

        public static readonly BindableProperty SelectedTextColorProperty =
            BindableObjectExtensions.Create<Color, SubscriptionsSelectorView>(
                nameof(SelectedTextColor), defaultBindingMode: BindingMode.OneTime);

        public static readonly BindableProperty ItemBackgroundColorProperty =
            BindableObjectExtensions.Create<Color, SubscriptionsSelectorView>(
                nameof(ItemBackgroundColor), defaultBindingMode: BindingMode.OneTime);

        public static readonly BindableProperty SelectedBackgroundColorProperty =
            BindableObjectExtensions.Create<Color, SubscriptionsSelectorView>(
                nameof(SelectedBackgroundColor), defaultBindingMode: BindingMode.OneTime);

        /// <summary>
        /// Holds the buttons in column order, and it is the only list SelectButton repaints.
        /// </summary>
        private readonly List<Button> _buttons = new();

        public SubscriptionsSelectorView()
        {
            InitializeComponent();
        }

        public SubscriptionsSelectorItemViewModel SelectedItem
        {
            get => (SubscriptionsSelectorItemViewModel) GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public SubscriptionsSelectorItemViewModel[] Items
        {
            get => (SubscriptionsSelectorItemViewModel[]) GetValue(ItemsProperty);
            set => SetValue(ItemsProperty, value);
        }

        public Color TextColor
        {
            get => (Color) GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public Color SelectedTextColor
        {
            get => (Color) GetValue(SelectedTextColorProperty);
            set => SetValue(SelectedTextColorProperty, value);
        }

        public Color ItemBackgroundColor
        {
            get => (Color) GetValue(ItemBackgroundColorProperty);
            set => SetValue(ItemBackgroundColorProperty, value);
        }

        public Color SelectedBackgroundColor
        {
            get => (Color) GetValue(SelectedBackgroundColorProperty);
            set => SetValue(SelectedBackgroundColorProperty, value);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Without items there is nothing to lay out. The view stays empty, and later
            // SelectedItem changes repaint nothing.
            if (Items == null)
                return;

            var i = 0;
            // Array order decides the columns: Items[0] goes in column 0, Items[1] in column 1,
            // and so on.
            foreach (var itemModel in Items)
            {
                ColumnDefinitions.Add(new ColumnDefinition {Width = GridLength.Star});

                var button = GetButton(itemModel);

                _buttons.Add(button);
                Children.Add(button, i++, 0);
            }

            // SelectedItem may have been set while _buttons was empty, so the initial highlight is
            // applied once all buttons exist.
            SelectButton(SelectedItem);
        }

        private Button GetButton(SubscriptionsSelectorItemViewModel model)
        {
            var button = new Button {Text = model.ButtonTitle, CommandParameter = model};

            button.BackgroundColor = Color.Transparent;
            button.Padding = 0;
            button.FontSize = 14;
            button.CornerRadius = 12;
            button.TextTransform = TextTransform.None;
            // The view sets SelectedItem itself, so a tap repaints the buttons through
            // SelectedItemPropertyChanged with no view-model command involved.
            button.Command = new Command(() => { SelectedItem = model; });
            button.FontFamily = "InterMedium";
            // This is only the starting text colour. SelectButton replaces both colours right
            // after the buttons are built.
            button.TextColor = CoreColors.TariffTextColor;

            return button;
        }

        private void SelectedItemPropertyChanged(SubscriptionsSelectorItemViewModel oldvalue, SubscriptionsSelectorItemViewModel newvalue)
        {
            SelectButton(newvalue);
        }

        private void ItemsPropertyChanged(SubscriptionsSelectorItemViewModel[] oldvalue, SubscriptionsSelectorItemViewModel[] newvalue)
        {
            // Assigns the value the property already holds and does not rebuild or repaint the
            // buttons.
            Items = newvalue;
        }

        private void SelectButton(SubscriptionsSelectorItemViewModel newvalue)
        {
            foreach (var button in _buttons)
            {
                SelectButton(button, newvalue);
            }
        }

        private void SelectButton(Button button, SubscriptionsSelectorItemViewModel newvalue)
        {
            // This is a reference comparison with the item stored as CommandParameter. For
            // example, with three items and SelectedItem = Items[1], only column 1 gets
            // SelectedTextColor on SelectedBackgroundColor. A null SelectedItem leaves all three
            // buttons in TextColor on ItemBackgroundColor.
            var isSelected = button.CommandParameter == newvalue;

            button.TextColor = isSelected ? SelectedTextColor : TextColor;
            button.BackgroundColor = isSelected ? SelectedBackgroundColor : ItemBackgroundColor;
        }
    }
}
