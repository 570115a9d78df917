/*
 * Code-behind for a XAML-defined layout; the constructor only loads its markup.
 */
namespace Galralio.Views.Controls
{
  public partial class ListInfoView : LazyBindableStackLayout
  {
    public ListInfoView()
    {
      InitializeComponent();
    }
  }
}
