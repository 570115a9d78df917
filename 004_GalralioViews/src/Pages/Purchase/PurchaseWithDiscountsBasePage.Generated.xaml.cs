/*
 * Loads this page's XAML markup onto the page instance at runtime, then looks up each named
 * element in the resulting name scope and stores it in a page field. Later code can then reach the
 * card, year and CVV entry fields, the scroll view, the layout grid and the keyboard row directly.
 * The lookups rely on the load having run first.
 */
using Galralio.Core.Common.Backgrounds;
using Galralio.Core.Common.RxHelpers;
using Galralio.Core.Constants.Keys;
using Galralio.Core.Constants.Strings;
using Galralio.Core.Enums;
using Galralio.Core.ViewModels.Purchase;
using Galralio.Views.Base;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Galralio.Core.ViewModels;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Dialogs;
using Galralio.Core.ViewModels.Main.Contacts;
using Galralio.Core.ViewModels.Payments;
using Galralio.Core.ViewModels.Pros;
using Galralio.Views.Controls;
using Galralio.Views.Controls.UiKit.Inputs.Texts;
using Galralio.Views.Styles;
using Galralio.Core.Enums.PayMethods;

namespace Galralio.Views.Pages.Purchase
{
    public partial class PurchaseWithDiscountsBasePage : ToolbarContentPage<IPurchaseWithDiscountsBasePageVM>
    {
        private void __InitComponentRuntime () {
            // The markup is applied to this same object, so the page's children come from it. It
            // must run before the lookups below, because the names only exist in the scope once
            // the markup is loaded.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml<global::Galralio.Views.Pages.Purchase.PurchaseWithDiscountsBasePage>
                (this, typeof (global::Galralio.Views.Pages.Purchase.PurchaseWithDiscountsBasePage));
            // ParentPage is looked up with the page's own base type, so the element named here
            // must be a toolbar page bound to the same view-model interface.
            ParentPage = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Galralio.Views.Base.ToolbarContentPage<global::Galralio.Core.ViewModels.Purchase.IPurchaseWithDiscountsBasePageVM>>
                (this, "ParentPage");
            KeyboardCompensationRow = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.RowDefinition> (this, "KeyboardCompensationRow");
            ScrollView = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ScrollView> (this, "ScrollView");
            MainContentGrid = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Galralio.Views.Controls.LightGrid> (this, "MainContentGrid");
            // The three entry fields share one control type and differ only by the name they are
            // found under.
            CardField = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Galralio.Views.Controls.UiKit.Inputs.Fields.HEntryField> (this, "CardField");
            YearField = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Galralio.Views.Controls.UiKit.Inputs.Fields.HEntryField> (this, "YearField");
            CvvField = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Galralio.Views.Controls.UiKit.Inputs.Fields.HEntryField> (this, "CvvField");
            SaveSecurityLabel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label> (this, "SaveSecurityLabel");
        }
    }
}
