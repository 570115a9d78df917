/*
 * Shows phone advert checks with PhoneAdvertChecksPageVm, mapped to the "verification/phone" route
 * by its attribute.
 */
using Galralio.Core.ViewModels.Checks.Advert;
using Galralio.Views.Base;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.CarChecks;

using Core.Navigation.Attributes;

[PagePresentation(typeof(PhoneAdvertChecksPageVm), "verification/phone")]
public partial class PhoneAdvertChecksPage : ToolbarContentPage<PhoneAdvertChecksPageVm>
{
    public PhoneAdvertChecksPage() : base(false)
    {
        // Loads the XAML layout; controls named there exist only after this call.
        InitializeComponent();
    }
}
