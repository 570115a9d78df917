/*
 * Builds the search screen where the user picks a car model or generation from three drop-down
 * combo boxes: recent models, all models and generations. The constructor loads the XAML, sets the
 * page title from the text service and fetches the theme's style dictionary. It then gives each
 * combo box the same pair of popup label styles and the same popup item template. The order
 * matters: the style keys are first added with the shared ThemeableStyles defaults and then
 * overwritten with the theme's values, so the theme's styles are the ones left in place.
 */
using System.Diagnostics.CodeAnalysis;
using Dorvira.Clickstream.Xamarin.Contracts;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.Services.Common;
using Galralio.Core.Services.Common.UI;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Core.ViewModels.Search.Items;
using Galralio.Views.Base;
using Galralio.Views.Common;
using Splat;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Search {
    [SuppressMessage("ReSharper", "RedundantExtendsListEntry")]
    [PagePresentation(typeof(SelectModelOrGenerationPageViewModel))]
    public partial class SelectModelOrGenerationPage : ToolbarContentPage<SelectModelOrGenerationPageViewModel> {

        /// <summary>
        /// Only the clickstream screen is optional; it defaults to null and is handed to the base
        /// page with the other services.
        /// </summary>
        public SelectModelOrGenerationPage(IUiSchedulers uiSchedulers, ISnackBarService snackBarService,
            IClickstreamService clickstreamService,
            IClickstreamScreen? clickstreamScreen = null)
            : base(uiSchedulers, snackBarService, clickstreamService, clickstreamScreen) {
            // This must run before any combo box is touched, because the XAML creates those named
            // fields and they are null until it runs.
            InitializeComponent();

            // The title comes from the text service rather than the XAML, so it follows the
            // localized search resources.
            Title = Locator.Current.GetRequiredService<ITextService>().GetSearchResources()
                .SelectModelOrGenerationHeader;

            // This theme dictionary is read only at the end of the constructor, where its entries
            // replace the default styles.
            var theme = Locator.Current.GetRequiredService<IThemeableService>()
                .GetSelectModelOrGenerationResources();

            // Add throws if the key is already present, so these calls assume the XAML declared
            // neither style key on the box.
            LastModelsComboBox.Resources.Add(nameof(ThemeableStyles.PopupTextLabelStyle),
                ThemeableStyles.PopupTextLabelStyle);
            LastModelsComboBox.Resources.Add(nameof(ThemeableStyles.PopupSubheaderTextLabelStyle),
                ThemeableStyles.PopupSubheaderTextLabelStyle);

            ModelsComboBox.Resources.Add(nameof(ThemeableStyles.PopupTextLabelStyle),
                ThemeableStyles.PopupTextLabelStyle);
            ModelsComboBox.Resources.Add(nameof(ThemeableStyles.PopupSubheaderTextLabelStyle),
                ThemeableStyles.PopupSubheaderTextLabelStyle);

            GenerationsComboBox.Resources.Add(nameof(ThemeableStyles.PopupTextLabelStyle),
                ThemeableStyles.PopupTextLabelStyle);
            GenerationsComboBox.Resources.Add(nameof(ThemeableStyles.PopupSubheaderTextLabelStyle),
                ThemeableStyles.PopupSubheaderTextLabelStyle);

            // The factory runs once for each popup item, so every row gets its own control and
            // model. The binding paths resolve against that row's binding context. Using nameof
            // keeps the paths in step with renames of ModelItemViewModel properties.
            LastModelsComboBox.PopupContentTemplate = new DataTemplate(() => new PopupContentControl {
                Item = new SelectModelOrGenerationPageModel {
                    ItemDisplayNameBinding = new Binding(nameof(ModelItemViewModel.DisplayName)),
                    ItemSelectCommandBinding = new Binding(nameof(ModelItemViewModel.SelectCommand)),
                    IsSubHeaderBinding = new Binding(nameof(ModelItemViewModel.IsSubHeader)),
                    IsSelectedBinding = new Binding(nameof(ModelItemViewModel.IsSelected)),
                    IsEnableBinding = new Binding(nameof(ModelItemViewModel.IsEnable)),
                },
                IsModelOrGeneration = true,
            });

            // This is the same template as for the recent-models box, so all three popups lay out
            // their rows the same way.
            ModelsComboBox.PopupContentTemplate = new DataTemplate(() => new PopupContentControl {
                Item = new SelectModelOrGenerationPageModel {
                    ItemDisplayNameBinding = new Binding(nameof(ModelItemViewModel.DisplayName)),
                    ItemSelectCommandBinding = new Binding(nameof(ModelItemViewModel.SelectCommand)),
                    IsSubHeaderBinding = new Binding(nameof(ModelItemViewModel.IsSubHeader)),
                    IsSelectedBinding = new Binding(nameof(ModelItemViewModel.IsSelected)),
                    IsEnableBinding = new Binding(nameof(ModelItemViewModel.IsEnable)),
                },
                IsModelOrGeneration = true,
            });

            GenerationsComboBox.PopupContentTemplate = new DataTemplate(() => new PopupContentControl {
                Item = new SelectModelOrGenerationPageModel {
                    ItemDisplayNameBinding = new Binding(nameof(ModelItemViewModel.DisplayName)),
                    ItemSelectCommandBinding = new Binding(nameof(ModelItemViewModel.SelectCommand)),
                    IsSubHeaderBinding = new Binding(nameof(ModelItemViewModel.IsSubHeader)),
                    IsSelectedBinding = new Binding(nameof(ModelItemViewModel.IsSelected)),
                    IsEnableBinding = new Binding(nameof(ModelItemViewModel.IsEnable)),
                },
                IsModelOrGeneration = true,
            });

            // The indexer replaces the entries added above. The cast throws if the theme holds
            // something other than a Style under that key.
            LastModelsComboBox.Resources[nameof(ThemeableStyles.PopupTextLabelStyle)] =
                (Style) theme[nameof(ThemeableStyles.PopupTextLabelStyle)];
            LastModelsComboBox.Resources[nameof(ThemeableStyles.PopupSubheaderTextLabelStyle)] =
                (Style) theme[nameof(ThemeableStyles.PopupSubheaderTextLabelStyle)];

            ModelsComboBox.Resources[nameof(ThemeableStyles.PopupTextLabelStyle)] =
                (Style) theme[nameof(ThemeableStyles.PopupTextLabelStyle)];
            ModelsComboBox.Resources[nameof(ThemeableStyles.PopupSubheaderTextLabelStyle)] =
                (Style) theme[nameof(ThemeableStyles.PopupSubheaderTextLabelStyle)];

            // The generations box is themed last, with the same two keys as the other boxes.
            GenerationsComboBox.Resources[nameof(ThemeableStyles.PopupTextLabelStyle)] =
                (Style) theme[nameof(ThemeableStyles.PopupTextLabelStyle)];
            GenerationsComboBox.Resources[nameof(ThemeableStyles.PopupSubheaderTextLabelStyle)] =
                (Style) theme[nameof(ThemeableStyles.PopupSubheaderTextLabelStyle)];
        }
    }
}
