/*
 * Holds the display state of one option row: title, description, colours, an optional image, an
 * optional extra label and a Lottie flag. The constructor fills in defaults and visibility flags.
 * InfoCommand opens the same about page for every row.
 */
using System.Drawing;
using System.Windows.Input;
using Galralio.Core.Common;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base.Items;

namespace Galralio.Core.ViewModels.Subscriptions.Items;

public class OptionItemViewModel : BaseItemViewModel
{
    public OptionItemViewModel(string title,
        Color? titleColor,
        Color? checkColor = null,
        string description = null,
        Color? descriptionColor = null,
        string imageSource = null,
        string additionalLabel = null,
        Color? additionalLabelColor = null,
        bool isLottieVisible = false)
    {
        Title = title;
        Description = description;
        TitleColor = titleColor;
        DescriptionColor = descriptionColor;
        ImageSource = imageSource;
        IsLottieVisible = isLottieVisible;

        InfoCommand = this.CreateCommandFromTask(InfoAsync);

        // With no check colour given, CoreColors.TextColor3 is the fallback, so CheckColor is
        // never null after construction.
        if (checkColor == null)
        {
            CheckColor = CoreColors.TextColor3;
        }
        else
        {
            CheckColor = checkColor;
        }
        // Only null is tested here, so an empty or whitespace image source still sets
        // IsImageSourceVisible to true.
        if (imageSource != null)
        {
            ImageSource = imageSource;
            IsImageSourceVisible = true;
        }
        // Unlike the image, a blank label counts as absent: the early return leaves
        // AdditionalLabel, its visibility flag and AdditionalLabelColor unset, even when a colour
        // was passed.
        if (string.IsNullOrWhiteSpace(additionalLabel))
        {
            return;
        }

        AdditionalLabel = additionalLabel;
        IsAdditionalLabelVisible = true;
        AdditionalLabelColor = additionalLabelColor;
    }
    
    #region Commands
    
    public ICommand InfoCommand { get; }
    
    #endregion
    
    public string Title { get; set; }

    public string Description { get; set; }

    public Color? TitleColor { get; set; }

    public Color? CheckColor { get; set; }

    public Color? DescriptionColor { get; set; }

    public string ImageSource { get; set; }

    public bool IsImageSourceVisible { get; set; }

    public bool IsLottieVisible { get; set; }

    public string AdditionalLabel { get; set; }

    public bool IsAdditionalLabelVisible { get; set; }

    public Color? AdditionalLabelColor { get; set; }
    
    #region Private methods
    
    /// <summary>
    /// Takes nothing from this row; every option opens the same page.
    /// </summary>
    private Task InfoAsync()
    {
        return NavigationManager.ShowAboutPreCheckPageAsync();
    }
    
    #endregion
}
