/*
 * Treats a gesture as finished when it was either completed or canceled.
 */
using Xamarin.Forms;

namespace Galralio.Extensions
{
    public static class LayoutEx
    {
        public static bool IsFinished(this GestureStatus status) => status == GestureStatus.Canceled || status == GestureStatus.Completed;
    }
}
