/*
 * Callback raised after a zoom has finished.
 */
namespace Galralio.Droid.Views.Controls.TouchImageView;

public interface IOnZoomFinishedListener
{
    void OnZoomFinished();
}
