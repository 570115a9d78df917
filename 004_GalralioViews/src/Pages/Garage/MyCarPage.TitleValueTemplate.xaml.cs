/*
 * Builds the layout for one title/value row on the car page: a two-column grid with the item's
 * Text label on the left in secondary colour and its Value label on the right in primary colour.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Auction.Items;
using Galralio.Core.ViewModels.Garage;
using Galralio.Views.Base;
using Galralio.Views.Controls;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Garage
{
    public partial class MyCarPage : TransparentToolbarContentPage<MyCarPageViewModel>
    {
        /// <summary>
        /// Each call returns a fresh grid, so it can serve as a template factory. Its bindings
        /// resolve against the row's BindingContext by the Text and Value property names.
        /// </summary>
        private Grid LoadDataTemplate()
        {
            // The two star columns split the width evenly, and the single Auto row takes the
            // height of the taller label.
            return new LightGrid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto }
                },
                RowSpacing = 8,
                Children =
                {
                    new Label
                    {
                        // Both labels share this style and differ only in colour; this one has no
                        // Column call, so it stays in column 0.
                        Style = ResourcesAccessor.Style("BodyLarge"),
                        TextColor = ResourcesAccessor.Color("TextSecondary")
                    }
                    .Bind(Label.TextProperty, nameof(TitleValueItemViewModel.Text)),
                    new Label
                    {
                        Style = ResourcesAccessor.Style("BodyLarge"),
                        TextColor = ResourcesAccessor.Color("TextPrimary")
                    }
                    .Bind(Label.TextProperty, nameof(TitleValueItemViewModel.Value))
                    .Column(1)
                },
            };
        }
    }
}
