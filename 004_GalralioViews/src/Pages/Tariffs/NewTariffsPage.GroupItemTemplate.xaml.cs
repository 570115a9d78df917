/*
 * Defines a bindable property on the tariffs page and builds the template used to render one
 * tariff group item. Setting the property routes its old and new values through a static callback
 * to an instance method. The template creates a fresh column of controls whose bindings read from
 * the group item view model set as their binding context.
 */
using Dorvira.Clickstream;
using Xamarin.Essentials;
using Xamarin.Forms;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Core.ViewModels.Tariffs.Items;
using Galralio.Views.Base;
using Galralio.Views.Converters;
using System.Runtime.CompilerServices;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Tariffs
{
    public partial class NewTariffsPage : ToolbarContentPage<NewTariffsPageViewModel>
    {
        #region BindObjectProperty

        /// <summary>
        /// Defaults to two-way binding, so bindings to it without an explicit mode can also push
        /// values back to their source; changes invoke BindPropertyChanged.
        /// </summary>
        public static readonly BindableProperty BindedProperty
            = BindableProperty.Create(nameof(Binded),
              typeof(object),
              typeof(NewTariffsPage),
              default(object),
              BindingMode.TwoWay,
              propertyChanged: BindPropertyChanged);

        public object Binded
        {
            get => GetValue(BindedProperty);
            set => SetValue(BindedProperty, value);
        }


        /// <summary>
        /// Static because BindableProperty callbacks receive the target object, which is cast back
        /// to the page to reach its instance state.
        /// </summary>
        private static void BindPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as NewTariffsPage).UpdateControls(oldValue, newValue);
        }

        #endregion
        
        private void UpdateControls(object oldValue, object newValue)
        {
        }

        private static DataTemplate CreateGroupItemTemplate()
        {
            // The factory runs each time the template's content is created, so every item gets its
            // own controls; binding paths have no source and resolve against the created view's
            // binding context.
            return new DataTemplate(() =>
            {
                var header = new BoxView();
                header.SetBinding(BoxView.ColorProperty, nameof(NewTariffsGroupItemViewModel.Color));

                var name = new Label();
                name.SetBinding(Label.TextProperty, nameof(NewTariffsGroupItemViewModel.Name));

                var additionalInfo = new Label();
                // These unqualified properties are the static VisualElement ones inherited by the
                // page, so they apply equally to the Label.
                additionalInfo.SetBinding(IsVisibleProperty, nameof(NewTariffsGroupItemViewModel.AdditionalInfoAvailable), BindingMode.TwoWay);
                additionalInfo.SetBinding(WidthRequestProperty, nameof(NewTariffsGroupItemViewModel.AdditionalInfoWidth), BindingMode.TwoWay);
                additionalInfo.SetBinding(Label.TextProperty, nameof(NewTariffsGroupItemViewModel.AdditionalInfoText), BindingMode.TwoWay);

                var description = new Label();
                // The same Color value fills the header and tints the description text.
                description.SetBinding(Label.TextColorProperty, nameof(NewTariffsGroupItemViewModel.Color));
                description.SetBinding(Label.TextProperty, nameof(NewTariffsGroupItemViewModel.Description));

                var minPrice = new Label();
                minPrice.SetBinding(Label.TextProperty, nameof(NewTariffsGroupItemViewModel.MinPriceForMonth));

                // StackLayout stacks vertically by default, so the controls appear top to bottom
                // in this order.
                return new StackLayout
                {
                    Children =
                    {
                        header,
                        name,
                        additionalInfo,
                        description,
                        minPrice
                    }
                };
            });
        }
    }
}
