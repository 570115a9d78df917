using System;
using System.Diagnostics.CodeAnalysis;
using System.Reactive;
using System.Threading.Tasks;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.ViewModels.Base;


namespace Galralio.Core.Navigation.Overlay;

/// <summary>
/// Перекрывает текущую страницу любым ViewModel для выведения его на экран
/// </summary>
public interface IOverlayPresenter
{
    /// <summary>
    /// Показать VM без параметров за навигацией
    /// </summary>
    Task<TVm> Show<TVm>(OverlayLayer layer = OverlayLayer.Page, Func<Task<TVm>>? viewModelFactory = default)
        where TVm : BaseOverlayVm<Unit, Unit>;

    /// <summary>
    /// Показать VM с параметрами
    /// </summary>
    Task<TVm> Show<TVm, TParam>(TParam param, OverlayLayer layer = OverlayLayer.Page, Func<Task<TVm>>? viewModelFactory = default)
        where TVm : BaseOverlayVm<TParam, Unit>;

    /// <summary>
    /// Показать VM с параметрами и возвращением результатов
    /// </summary>
    Task<TVm> Show<TVm, TParam, TResult>(TParam param, OverlayLayer layer = OverlayLayer.Page, Func<Task<TVm>>? viewModelFactory = default)
        where TVm : BaseOverlayVm<TParam, TResult>;

    /// <summary>
    /// Скрыть перекрытие
    /// </summary>
    Task Hide<TVm>() where TVm : BaseOverlayVm;

    /// <summary>
    /// Скрыть перекрытие
    /// </summary>
    Task Hide<TVm>(OverlayLayer layer) where TVm : BaseOverlayVm;
}
