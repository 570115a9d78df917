
/*
 * Generic base that wraps one value as Data, which stays settable after construction.
 */
namespace Galralio.Core.Navigation.Parameters
{
    public class NavigationParameter<T> : INavigationParameter
    {
        public NavigationParameter(T data)
        {
            Data = data;
        }

        public T Data { get; set; }
    }
}
