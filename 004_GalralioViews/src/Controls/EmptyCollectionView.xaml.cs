/*
 * A CollectionView whose XAML holds a label, emptyTextLabel, that is driven by two bindable
 * properties. Changes to EmptyText set the label's text, and changes to IsEmpty set whether it is
 * visible; each goes through a change callback.
 */
using Galralio.Core.Common;
using Galralio.Extensions.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Preserve(AllMembers = true)]
    public partial class EmptyCollectionView : CollectionView
    {
        public static readonly BindableProperty EmptyTextProperty = BindableObjectExtensions.Create<string, EmptyCollectionView>(
            nameof(EmptyText), c => c.OnEmptyTextChanged, "Данные не найдены...", BindingMode.OneWay);

        /// <summary>
        /// True shows the label and false hides it. The items are never counted here, so the
        /// binding source decides what counts as empty.
        /// </summary>
        public static readonly BindableProperty IsEmptyProperty = BindableObjectExtensions.Create<bool, EmptyCollectionView>(
            nameof(EmptyText), c => c.OnIsEmptyChanged, false, BindingMode.OneWay);

        public EmptyCollectionView()
        {
            // Creates emptyTextLabel, which both change callbacks write to.
            InitializeComponent();
        }

        public string EmptyText
        {
            get => (string)GetValue(EmptyTextProperty);
            set => SetValue(EmptyTextProperty, value);
        }

        public bool IsEmpty
        {
            get => (bool)GetValue(IsEmptyProperty);
            set => SetValue(IsEmptyProperty, value);
        }

        private void OnEmptyTextChanged(string oldvalue, string newvalue)
        {
            emptyTextLabel.Text = newvalue;
        }

        private void OnIsEmptyChanged(bool oldvalue, bool newvalue)
        {
            emptyTextLabel.IsVisible = newvalue;
        }
    }
}
