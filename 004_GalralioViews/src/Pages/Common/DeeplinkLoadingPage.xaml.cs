/*
 * Declares one page bound to DeeplinkLoadingPageVm, whose PagePresentation attribute lists many
 * route strings, so every listed route names this same page and view model.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Common;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Common
{
   [PagePresentation(typeof(DeeplinkLoadingPageVm),
      "dorvira-auction",
      "stories",
      "special-programs",
      "special-programs/credit",
      "special-programs/extended-warranty",
      "special-programs/help-card",
      "wheel-fortune",
      "wheel-fortune/adp",
      "wheel-fortune/trial",
      "tariffs",
      "current-tariff",
      "free-business-tariff",
      "business-tariff",
      "delay-landing",
      "logout",
      "business-up-sale")]
   public partial class DeeplinkLoadingPage : ToolbarContentPage<DeeplinkLoadingPageVm>
   {
      /// <summary>
      /// Passes false to the ToolbarContentPage constructor, then InitializeComponent builds the
      /// layout declared in the matching XAML file.
      /// </summary>
      public DeeplinkLoadingPage() : base(false) => this.InitializeComponent();
   }
}
