/*
 * Constructing it runs InitializeComponent, which loads the paired XAML's entries into this
 * resource dictionary.
 */
using Xamarin.Forms;

namespace Galralio.Views.Styles
{
    public partial  class ImagesNight : ResourceDictionary
    {
        public ImagesNight()
        {
            InitializeComponent();
        }
    }
}
