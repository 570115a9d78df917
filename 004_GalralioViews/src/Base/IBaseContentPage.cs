using Xamarin.Forms;

namespace Galralio.Views.Base
{
    /// <summary>
    /// A page the platform tells about the keyboard height and the safe area.
    /// </summary>
    public interface IBaseContentPage
    {
        void OnApplyKeyboard(double height);

        void OnSafeAreaChanged(Thickness safeArea);
    }
}
