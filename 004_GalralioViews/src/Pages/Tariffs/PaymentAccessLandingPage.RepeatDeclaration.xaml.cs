using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Tariffs;

namespace Galralio.Views.Pages.Tariffs;

[PagePresentation(typeof(PaymentAccessLandingPageViewModel))]
public partial class PaymentAccessLandingPage
{
}
