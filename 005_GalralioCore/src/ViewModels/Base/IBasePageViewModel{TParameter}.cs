using Galralio.Core.Navigation.Parameters;

namespace Galralio.Core.ViewModels.Base
{
    /// <summary>
    /// Page that takes a typed navigation parameter; TParameter is contravariant.
    /// </summary>
    public interface IBasePageViewModel<in TParameter> : IBasePageViewModel where TParameter : INavigationParameter
    {
        /// <summary>
        /// Параметры, переданные при создании страницы
        /// </summary>
        /// <param name="parameter"></param>
        void Prepare(TParameter parameter);
    }
}
