/*
 * A XAML-backed resource dictionary with no logic beyond loading its markup.
 */
namespace Galralio.Views.Styles
{
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;
    using Xamarin.Forms.Xaml;

    public partial class ColorsDay : ResourceDictionary
    {
        public ColorsDay()
        {
            // Loads the markup's entries; without this call the dictionary stays empty.
            this.InitializeComponent();
        }
    }
}
