/*
 * A LightGrid-based busy control whose UseActivityIndicator bindable property, true by default,
 * drives the visibility of its ActivityIndicator element through a property-changed callback.
 */
using Galralio.Core.ViewModels.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Galralio.Extensions.Forms;

namespace Galralio.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BusyView : LightGrid
    {
        public static BindableProperty UseActivityIndicatorProperty =
            BindableObjectExtensions.Create<bool, BusyView>(
                nameof(UseActivityIndicator),
                v => v.OnUseActivityIndicatorPropertyChanged,
                defaultValue: true);

        public bool UseActivityIndicator
        {
            get => (bool)GetValue(UseActivityIndicatorProperty);

            set => SetValue(UseActivityIndicatorProperty, value);
        }

        public BusyView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs after each change of UseActivityIndicator. If ActivityIndicator is still null, the
        /// new value is dropped, and nothing in this class applies it later.
        /// </summary>
        void OnUseActivityIndicatorPropertyChanged(bool oldvalue, bool newValue)
        {
            if (ActivityIndicator == null)
            {
                return;
            }

            ActivityIndicator.IsVisible = newValue;
        }
    }
}
