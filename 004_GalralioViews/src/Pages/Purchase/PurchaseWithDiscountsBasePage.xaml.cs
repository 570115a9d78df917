using Galralio.Core.ViewModels.Purchase;
using Galralio.Views.Base;
using Galralio.Views.Controls.UiKit.Inputs.Fields;
using System.CodeDom.Compiler;
using System.ComponentModel;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Purchase
{
    public partial class PurchaseWithDiscountsBasePage : ToolbarContentPage<IPurchaseWithDiscountsBasePageVM>
    {
        private bool _isAllowJump;

        public PurchaseWithDiscountsBasePage() : base(false)
        {
            InitializeComponent();
            Resources["AttentionPayTemplate"] = CreateAttentionPayTemplate();
            YearField.PropertyChanged += YearFieldOnSizeChanged;
            ScrollView.RowSpan(3);
            _isAllowJump = true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            SaveSecurityLabel.TextType = TextType.Text;
            var vm = ViewModel;
            if (vm != null && vm.CardText == "Оплата новой картой" && vm.IsNewCard)
            {
                CardField.Focus();
            }
        }

        protected override void SetKeyboardCompensation(double height)
        {
            if (height > 54)
            {
                KeyboardCompensationRow.Height = height + 54;
                ScrollView.RowSpan(1);
            }
            else
            {
                KeyboardCompensationRow.Height = 54;
                ScrollView.RowSpan(3);
            }
        }

        protected void SetAdditionalContent(View view)
        {
            MainContentGrid.Children.Add(view, 0, 5);
        }

        private void YearFieldOnSizeChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!(sender is HEntryField hEntry))
            {
                return;
            }

            var text = hEntry.Text;
            if (text != null)
            {
                if (text.Length == hEntry.Placeholder.Length - 1 || text.Length == 0)
                {
                    _isAllowJump = true;
                }
            }

            if (_isAllowJump)
            {
                var currentText = hEntry.Text;
                if (currentText != null && currentText.Length == hEntry.Placeholder.Length)
                {
                    _isAllowJump = false;
                    CvvField.Focus();
                }
            }
        }
    }
}
