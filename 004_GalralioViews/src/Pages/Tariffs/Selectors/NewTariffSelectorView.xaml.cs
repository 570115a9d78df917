/*
 * Shows a page's tariffs as a row of equal-width buttons and highlights the one that matches
 * SelectedItem. When the binding context becomes a NewTariffsGroupPageViewModel, the view adds one
 * star column and one button per tariff, sorted by Duration, and keeps the buttons in _buttons. A
 * tap sends the tariff to the page view model's SelectCommand. The highlight changes only when
 * SelectedItem is set, and that repaints every button.
 */
using System.Collections.Generic;
using System.Linq;
using Galralio.Core.Common;
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Core.ViewModels.Tariffs.Items;
using Galralio.Extensions.Forms;
using Galralio.Views.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Tariffs.Selectors
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewTariffSelectorView
    {
        /// <summary>
        /// Its change callback repaints the buttons. A value set before any buttons exist changes
        /// nothing visible until OnBindingContextChanged runs.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableObjectExtensions.Create<NewTariffItemViewModel, NewTariffSelectorView>(
                nameof(SelectedItem), view => view.SelectedItemPropertyChanged, defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty SelectedColorProperty =
            BindableObjectExtensions.Create<Color, NewTariffSelectorView>(nameof(SelectedColor), defaultBindingMode: BindingMode.OneTime);

        /// <summary>
        /// Holds the buttons in column order. SelectButton walks this list, so a button not added
        /// here is never repainted.
        /// </summary>
        private readonly List<Button> _buttons = new();

        public NewTariffSelectorView()
        {
            InitializeComponent();
        }

        public NewTariffItemViewModel SelectedItem
        {
            get => (NewTariffItemViewModel) GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public Color SelectedColor
        {
            get => (Color) GetValue(SelectedColorProperty);
            set => SetValue(SelectedColorProperty, value);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext is not NewTariffsGroupPageViewModel pageVm)
                return;

            // Sorting by Duration puts the shortest tariff in column 0. For example, durations 12,
            // 1 and 3 fill columns 0, 1 and 2 with 1, 3 and 12.
            var tariffs = pageVm.Group.Tariffs.Select(a => a.Value).OrderBy(a => a.Duration).ToArray();

            var i = 0;
            foreach (var itemModel in tariffs)
            {
                ColumnDefinitions.Add(new ColumnDefinition {Width = GridLength.Star});

                var button = GetButton(itemModel, pageVm);

                _buttons.Add(button);
                Children.Add(button, i++, 0);
            }

            // SelectedItem may have been set while _buttons was still empty, and its callback then
            // had nothing to paint, so the highlight is applied here.
            SelectButton(SelectedItem);
        }

        private Button GetButton(NewTariffItemViewModel model, NewTariffsGroupPageViewModel pageVm)
        {
            var button = new Button {Text = model.Title, CommandParameter = model};

            button.BackgroundColor = Color.Transparent;
            button.Padding = 0;
            button.FontSize = 14;
            button.CornerRadius = 12;
            button.TextTransform = TextTransform.None;
            // A tap passes this tariff to the page's SelectCommand. The view never sets
            // SelectedItem itself, so the highlight follows SelectedItem only as it is set from
            // outside.
            button.Command = pageVm.SelectCommand;
            button.FontFamily = "InterMedium";
            button.TextColor = CoreColors.TariffTextColor;

            return button;
        }

        private void SelectedItemPropertyChanged(NewTariffItemViewModel oldvalue, NewTariffItemViewModel newvalue)
        {
            SelectButton(newvalue);
        }

        private void SelectButton(NewTariffItemViewModel newvalue)
        {
            foreach (var button in _buttons)
            {
                SelectButton(button, newvalue);
            }
        }

        private void SelectButton(Button button, NewTariffItemViewModel newvalue)
        {
            // This is a reference comparison against the model object stored as CommandParameter
            // in GetButton. A null or unknown item leaves every button unselected.
            var isSelected = button.CommandParameter == newvalue;

            // The selected button gets SelectedColor text on white, and the others get white text
            // on a transparent background. Both replace the TariffTextColor set in GetButton.
            button.TextColor = isSelected ? SelectedColor : Color.White;
            button.BackgroundColor = isSelected ? Color.White : Color.Transparent;
        }
    }
}
