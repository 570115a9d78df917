namespace Galralio.Views.Controls.UiKit.Buttons
{
    /// <summary>
    /// Height class of a UiKit button; HButtonBase sizes its icon and text by it.
    /// </summary>
    public enum HButtonSize
    {
        Large,
        Medium,
        Small
    }
}
