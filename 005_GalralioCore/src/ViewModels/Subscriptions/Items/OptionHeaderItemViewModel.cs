/*
 * Groups option rows under a title with an optional text colour. The title image and its
 * visibility flag are set only when a non-blank image source is given.
 */
using System.Drawing;
using Galralio.Core.ViewModels.Base.Items;

namespace Galralio.Core.ViewModels.Subscriptions.Items;

public class OptionHeaderItemViewModel : BaseItemViewModel
{
    public OptionHeaderItemViewModel(OptionItemViewModel[] items,
        string title,
        Color? textColor,
        string titleImageSource = null)
    {
        Items = items;
        Title = title;
        TextColor = textColor;
        // A null, empty or whitespace source returns early, so TitleImageSource stays null and
        // IsTitleImageSourceVisible stays false.
        if (string.IsNullOrWhiteSpace(titleImageSource))
        {
            return;
        }

        TitleImageSource = titleImageSource;
        IsTitleImageSourceVisible = true;
    }

    public OptionItemViewModel[] Items { get; set; }

    public string Title { get; set; }

    public string TitleImageSource { get; set; }

    public bool IsTitleImageSourceVisible { get; set; }

    public Color? TextColor { get; set; }
}
