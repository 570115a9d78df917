/*
 * Platform hook with a single call that hides the keyboard.
 */
namespace Galralio.Core.Services.Platform
{
    public interface IKeyboardHelper
    {
        void HideKeyboard();
    }
}
