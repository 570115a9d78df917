/*
 * Base layout that exposes its children to subclasses as an observable collection and lays out a
 * single child, skipping null.
 */
using System.Collections.ObjectModel;
using Xamarin.Forms;


namespace Galralio.Views.Controls.UiKit.Layouts.Base;

public abstract class ProtectedLayoutBase : Layout
{
    protected ObservableCollection<Element> InternalChildren => (ObservableCollection<Element>)Children;


    protected virtual void LayoutChild(VisualElement? view, Rect bounds)
    {
        view?.Layout(bounds);
    }
}
