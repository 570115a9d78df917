namespace Galralio.Views.Controls.UiKit.Inputs.Fields
{
    /// <summary>
    /// What the text of an HEntry holds, so the platform can offer the matching keyboard and
    /// autofill.
    /// </summary>
    public enum HTextContentType
    {
        Default,
        Name,
        EmailAddress,
        TelephoneNumber,
        Url,
        Password,
        NewPassword
    }

    /// <summary>
    /// When an HEntry shows its placeholder: only while there is no text (OnlyShow), only while
    /// both the text and the remaining-text hint are empty, or only while the text is empty.
    /// </summary>
    public enum HEntryPlaceholderBehaviour
    {
        OnlyShow,
        WhenTextAndRemainingTextEmpty,
        WhenTextEmpty
    }

    /// <summary>
    /// Where the remaining-text colour applies: to the hint text alone, or only once text has
    /// been typed.
    /// </summary>
    public enum HEntryFieldRemainingTextColorUsage
    {
        OnlyText,
        WhenTextIsNotEmpty,
        Always
    }

    /// <summary>
    /// What sits at the end of an HEntryField: its own trailing icon (Default), a checkmark, a
    /// checkmark once the value is valid, or a button that clears the text.
    /// </summary>
    public enum HEntryFieldTrailingOptions
    {
        Default,
        Checkmark,
        CheckmarkIfValid,
        ClearButton,
        Hidden
    }

    /// <summary>
    /// Whether the trailing element is centred on the entry line or on the whole field.
    /// </summary>
    public enum HEntryFieldTrailingVerticalPosition
    {
        EntryCenter,
        FieldCenter
    }
}
