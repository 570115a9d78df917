/*
 * An absolute layout whose content comes entirely from its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Subscriptions.Items
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubscriptionHeaderTabItemView : AbsoluteLayout
    {
        #region ctor

        /// <summary>
        /// InitializeComponent builds the children declared in XAML; without it the layout stays
        /// empty.
        /// </summary>
        public SubscriptionHeaderTabItemView() => InitializeComponent();

        #endregion
    }
}
