/*
 * Gives a View's edges from its X, Y, Width and Height as laid out in its parent.
 */
using Xamarin.Forms;

namespace Galralio.Extensions.Forms
{
    public static class ViewExtensions
    {
        /// <summary>
        /// Y grows downward, so the bottom edge is Y plus Height. For example, Y 10 and Height 40
        /// give 50.
        /// </summary>
        public static double Bottom(this View view) => view.Y + view.Height;

        public static double Right(this View view) => view.X + view.Width;

        public static double Top(this View view) => view.Y;

        public static double Left(this View view) => view.X;
    }
}
