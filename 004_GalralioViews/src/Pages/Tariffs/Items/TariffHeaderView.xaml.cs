/*
 * Expander that turns its arrow label to 180 degrees while expanded and back to 0 when collapsed,
 * and exposes its title label to callers.
 */
namespace Galralio.Views.Pages.Tariffs.Items
{
    public partial class TariffHeaderView : Xamarin.CommunityToolkit.UI.Views.Expander
    {
        public TariffHeaderView()
        {
            InitializeComponent();
        }

        public Galralio.Views.Controls.AutoSizeLabel Title => TitleLabel;

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Only expansion changes rotate the arrow; other properties are ignored.
            if (propertyName != nameof(IsExpanded))
            {
                return;
            }

            AngelLabel.Rotation = IsExpanded ? 180 : 0;
        }
    }
}
