namespace Galralio.Views.Controls.ToggleControl
{
    /// <summary>
    /// How ToggleControl sizes its items: evenly (Default), a third of the width each (OneThird),
    /// or each by its own content (Flexible).
    /// </summary>
    public enum ItemWidthStrategyEnum
    {
        Default,
        OneThird,
        Flexible
    }
}
