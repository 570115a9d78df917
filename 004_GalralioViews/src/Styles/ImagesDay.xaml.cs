/*
 * Creates a Xamarin.Forms resource dictionary filled with the entries declared in its paired XAML
 * markup.
 */
using Xamarin.Forms;

namespace Galralio.Views.Styles
{
    public partial  class ImagesDay : ResourceDictionary
    {
        public ImagesDay()
        {
            InitializeComponent();
        }
    }
}
