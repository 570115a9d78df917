using Xamarin.Forms;

namespace Galralio.Views.Controls
{
    /// <summary>
    /// Реализация для grid, которая не оповещает вышестоящие контейнеры
    /// о необходимости пересчетов своих размеров при измененнии дочерних элементов
    /// </summary>
    public class LightGrid : Grid
    {
        /// <summary>
        /// Adding or removing a child does not make parent containers re-measure this grid; a
        /// subclass that must resize has to do it itself.
        /// </summary>
        protected override bool ShouldInvalidateOnChildAdded(View child) => false;

        protected override bool ShouldInvalidateOnChildRemoved(View child) => false;
    }
}
