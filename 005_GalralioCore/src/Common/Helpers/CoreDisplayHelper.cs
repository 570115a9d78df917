/*
 * Static display measurements that any code can set and read; nothing here computes or checks
 * them.
 */
namespace Galralio.Core.Common.Helpers
{
    public static class CoreDisplayHelper
    {
        public static double InspectionImageViewHeight { get; set; }

        public static double Height { get; set; }

        public static double Width { get; set; }

        public static int BottomSafeArea { get; set; }
    }
}
