/*
 * Wraps a supplied tariff view model in the page, making it the binding context before the XAML
 * markup is loaded.
 */
using Galralio.Core.Enums;
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Views.Base;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Tariffs
{
    /// <summary>
    /// Страница с тарифом авторизованного пользователя
    /// </summary>
    public partial class MyTariffPage
    {
        /// <inheritdoc/>
        public MyTariffPage(MyTariffViewModel viewModel)
        {
            ViewModel = viewModel;
            // Assigned before InitializeComponent, so markup bindings have the view model as their
            // source once the elements are created.
            BindingContext = ViewModel;

            InitializeComponent();
        }
    }
}
