/*
 * Card control derived from TextCardView that loads its compiled XAML layout when constructed.
 */
using Xamarin.Forms.Xaml;
using TextCardView = Galralio.Views.Controls.TextCardView;

namespace Galralio.Views.Controls
{
    [XamlCompilation( XamlCompilationOptions.Compile )]
    public partial class OnboardingCardView : TextCardView
    {
        public OnboardingCardView()
        {
            InitializeComponent();
        }
    }
}
