/*
 * A Grid whose child layout is built from its paired XAML markup during construction.
 */
using Xamarin.Forms;

namespace Galralio.Views.Pages.Subscriptions.Items
{
    public partial class PaymentItemView : Grid
    {
        public PaymentItemView()
        {
            InitializeComponent();
        }
    }
}
