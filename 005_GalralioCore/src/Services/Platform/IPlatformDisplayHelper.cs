using Galralio.Core.Enums;

namespace Galralio.Core.Services.Platform
{
    public interface IPlatformDisplayHelper
    {
        // возвращает кортеж с информацией об отступе сверху для статус бара и отступе снизу для home indicator
        (double, double) GetSafeArea();

        /// <summary>
        /// Changes the status bar style.
        /// </summary>
        void SetStatusBarStyle(StatusBarStyle statusBarStyle);
    }
}
