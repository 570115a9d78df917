namespace Galralio.Views.Toolbar
{
    /// <summary>
    /// Whether DefaultToolbar shows its back button: as navigation decides (Default), always, or
    /// never.
    /// </summary>
    public enum ToolbarBackButtonVisibility
    {
        Default,
        Visible,
        Hidden
    }
}
