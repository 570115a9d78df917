/*
 * Builds the car analytics page around a MyCarsAnalyticsPageViewModel. The parameterless
 * constructor takes that view model from Updateser.Instance and passes it to the main constructor,
 * which loads the XAML, adds toolbar elements and then restores the view model's state.
 */
using System.Diagnostics.CodeAnalysis;

using Galralio.Core.Services.UI.Updater;
using Galralio.Core.ViewModels.Garage;
using Galralio.Views.Base;

using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Garage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [SuppressMessage("ReSharper", "InconsistentNaming", Justification = "Xamarin.Forms.")]
    public partial class MyCarsAnalyticsPage : ToolbarContentPage<MyCarsAnalyticsPageViewModel>
    {
        /// <summary>Create instance of <see cref="MyCarsAnalyticsPage"/>.</summary>
        /// <remarks>Required by Xamarin.Forms.</remarks>
        public MyCarsAnalyticsPage() : this(Updateser.Instance.MyCarsAnalyticsPageViewModel) { }
        
        /// <summary>Create instance of <see cref="MyCarsAnalyticsPage"/>.</summary>
        public MyCarsAnalyticsPage(MyCarsAnalyticsPageViewModel Viewmodel) : base(Viewmodel)
        {
            // Loads the XAML content first, so the toolbar step below runs on a built page.
            InitializeComponent();
            AddChildrenToToolbar(ElementsToToolbar);

            // Runs last, once the page and toolbar are set up, and acts on whichever view model
            // was passed in.
            Viewmodel.LoadFromRestore();
        }
    }
}
