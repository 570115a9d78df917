/*
 * Xamarin.Forms code-behind page tied to SelectBankCardPageVM through its generic base and the
 * PagePresentation attribute, which receives an empty string array.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Purchase;
using Galralio.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Purchase;

[PagePresentation(typeof(SelectBankCardPageVM), new string[] { })]
public partial class SelectBankCardPage : ToolbarContentPage<SelectBankCardPageVM>
{
    public SelectBankCardPage() : base(false)
    {
        // Loads the page's XAML, so named XAML elements exist only after this call.
        InitializeComponent();
    }
}
