/*
 * View model that exposes its information as a string array.
 */
namespace Galralio.Core.ViewModels.Base
{
    public interface IListInfoVm
    {
        string[] Info { get; }
    }
}
