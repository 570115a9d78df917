/*
 * Code-behind for a grid item view that, once its XAML is loaded, splits the Goal grid into an
 * auto-sized column and a column as wide as the main page minus a fixed allowance.
 */
using Galralio.Core.ViewModels.Garage.Items;
using Galralio.Views.Controls.UiKit.Buttons;
using ReactiveUI.XamForms;
using System.Reactive.Linq;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Garage.Items
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GoalWithVerticalProgressItemView : Grid
    {
        /// <summary>
        /// Fixed width subtracted from the page width for the second column.
        /// </summary>
        private const int ButtonWidthWithMargins = 126;

        public GoalWithVerticalProgressItemView()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates Goal; the page width is read once
            // here, so a 400-wide page gives the second column 274.
            Goal.ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = GridLength.Auto },
                new ColumnDefinition
                    { Width = Application.Current.MainPage.Width - ButtonWidthWithMargins }
            };
        }
    }
}
