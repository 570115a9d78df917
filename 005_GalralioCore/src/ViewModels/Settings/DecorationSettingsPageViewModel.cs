/*
 * Offers three theme choices (system, light and dark) as selectable items and marks the one that
 * matches the saved theme. Selecting one updates the selection marks and sets both the saved theme
 * and the active theme. For the system choice, the active theme becomes the last known system
 * theme when that theme is known.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Galralio.Core.Enums;
using Galralio.Core.Models;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;

namespace Galralio.Core.ViewModels.Settings;

public class DecorationSettingsPageViewModel : BasePageViewModel
{
    public DecorationSettingsPageViewModel()
    {
        // ToArray fixes the item instances. OnThemeSelectedAsync compares items by reference
        // against these same objects, which a re-enumerated iterator would create anew.
        Themes = ProduceItems().ToArray();
    }

    public IEnumerable<SelectableItemVm<ThemeItem>> Themes { get; }

    private IEnumerable<SelectableItemVm<ThemeItem>> ProduceItems()
    {
        // Read once, so all three IsSelected checks compare against the same value and at most one
        // item starts selected.
        var theme = HProvider.Shared.SavedAppTheme;

        yield return new SelectableItemVm<ThemeItem>(
            new ThemeItem
            {
                Name = "Как в системе",
                Image = "ic_theme_system",
                Theme = HOSAppTheme.Unspecified
            },
            func: OnThemeSelectedAsync)
        {
            IsSelected = theme == HOSAppTheme.Unspecified
        };

        yield return new SelectableItemVm<ThemeItem>(
            new ThemeItem
            {
                Name = "Светлая",
                Image = "ic_theme_light",
                Theme = HOSAppTheme.Light
            },
            func: OnThemeSelectedAsync)
        {
            IsSelected = theme == HOSAppTheme.Light
        };

        yield return new SelectableItemVm<ThemeItem>(
            new ThemeItem
            {
                Name = "Тёмная",
                Image = "ic_theme_dark",
                Theme = HOSAppTheme.Dark
            },
            func: OnThemeSelectedAsync)
        {
            IsSelected = theme == HOSAppTheme.Dark
        };
    }

    private Task OnThemeSelectedAsync(SelectableItemVm<ThemeItem> selectedItem)
    {
        foreach (var theme in Themes)
        {
            // Reference comparison leaves only the tapped item selected.
            theme.IsSelected = theme == selectedItem;
        }

        // The chained assignment stores the choice in SavedAppTheme and applies the same value to
        // UserAppTheme.
        HProvider.Shared.
            UserAppTheme =
            HProvider.Shared.SavedAppTheme = selectedItem.Item.Theme;

        // Example: saved Unspecified and last known Dark gives an active theme of Dark. If the
        // last known theme is also Unspecified, the active theme stays Unspecified.
        if (HProvider.Shared.SavedAppTheme == HOSAppTheme.Unspecified &&
            HProvider.Shared.LastKnownSystemTheme != HOSAppTheme.Unspecified)
        {
            HProvider.Shared.UserAppTheme = HProvider.Shared.LastKnownSystemTheme;
        }

        return Task.CompletedTask;
    }
}
