/*
 * Wraps an advert id as an int navigation parameter by handing it to the generic
 * NavigationParameter base.
 */
namespace Galralio.Core.Navigation.Parameters;

public class AutotekaCheckByAdvertNavigationParameter : NavigationParameter<int>
{
    public AutotekaCheckByAdvertNavigationParameter(int advertId)
        : base(advertId)
    {
    }
}
