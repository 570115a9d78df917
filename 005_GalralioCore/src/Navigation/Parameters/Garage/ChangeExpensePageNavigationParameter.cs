/*
 * Carries an optional integer amount to a navigation target.
 */
namespace Galralio.Core.Navigation.Parameters.Garage
{
    public class ChangeExpensePageNavigationParameter
    {
        public int? Amount { get; set; }
    }
}
