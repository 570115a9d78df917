using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using Galralio.Core.Navigation.Parameters;

namespace Galralio.Core.ViewModels.Base
{
    /// <summary>
    /// Page view-model lifecycle: Prepare, then InitializeAsync, with appearing and disappearing
    /// hooks.
    /// </summary>
    public interface IBasePageViewModel : IBaseViewModel
    {
        IAsyncRelayCommand CloseCommand { get; }
        
        /// <summary>
        /// Является ли страница верхним элементом стека навигации
        /// </summary>
        bool IsRootPage { get; set; }
        
        /// <summary>
        /// Задача инициализации.
        /// Нужна из-за того, что InitializeAsync не ждут.
        /// </summary>
        Task InitializeTask { get; }

        /// <summary>
        /// Подготовка VM к повторному показу страницы
        /// </summary>
        void Prepare();
        
        /// <summary>
        /// Подготовка VM к повторному показу страницы
        /// </summary>
        void Prepare(UriNavigationParameter param);

        /// <summary>
        /// Вызывается один раз при первом создании view
        /// </summary>
        void ViewAppearing();
        
        /// <summary>
        /// При каждом переходе на страницу либо с другой, либо с уровня глубже
        /// </summary>
        void ViewDisappearing();

        /// <summary>
        /// Обработка кнопки назад
        /// </summary>
        /// <returns></returns>
        bool SendBackButtonPressed();

        /// <summary>
        /// Инициализация
        /// </summary>
        Task InitializeAsync();
    }
}
