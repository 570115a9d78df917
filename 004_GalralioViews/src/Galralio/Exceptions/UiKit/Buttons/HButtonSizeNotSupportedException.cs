/*
 * Thrown for an HButtonSize value that is not supported; it keeps the value in Size, and its
 * message reads "HButtonSize.<value> is not supported".
 */
using System;
using Galralio.Views.Controls.UiKit.Buttons;

namespace Galralio.Exceptions.UiKit.Buttons;

public class HButtonSizeNotSupportedException : Exception
{
    public HButtonSize Size { get; }
    
    public HButtonSizeNotSupportedException(HButtonSize size) : base($"{nameof(HButtonSize)}.{size} is not supported")
    {
        Size = size;
    }
}
