/*
 * Gives the tariffs-group page its parameterless constructor, which builds the page from its XAML
 * markup.
 */
using System.Reactive;
using Galralio.Core.ViewModels.Tariffs;
using ReactiveUI;
using ReactiveUI.XamForms;
using Xamarin.Forms.Xaml;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Tariffs;

public partial class NewTariffsGroupPage
{
    /// <summary>
    /// Without this call, none of the page's XAML-declared controls are created.
    /// </summary>
    public NewTariffsGroupPage() => this.InitializeComponent();
}
