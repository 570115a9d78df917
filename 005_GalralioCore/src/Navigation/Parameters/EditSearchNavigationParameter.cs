
/*
 * Wraps an int as Data and adds nothing to the generic base.
 */
namespace Galralio.Core.Navigation.Parameters
{
    public class EditSearchNavigationParameter : NavigationParameter<int>
    {
        public EditSearchNavigationParameter(int data) 
            : base(data)
        {


        }
    }
}
