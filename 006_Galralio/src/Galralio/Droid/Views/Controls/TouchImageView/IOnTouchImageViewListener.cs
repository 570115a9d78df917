/*
 * Callback raised when the touch image view moves its image.
 */
namespace Galralio.Droid.Views.Controls.TouchImageView;

public interface IOnTouchImageViewListener
{
    void OnMove();
}
