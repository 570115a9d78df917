/*
 * Gives behaviors a typed handle on the element they are attached to, and keeps the behavior's
 * BindingContext equal to that element's so bindings set on the behavior resolve against the same
 * context. The context is copied on attach and on every later BindingContextChanged until detach.
 */
using Xamarin.Forms;

namespace Galralio.Views.Controls.Behaviors
{
    public class BehaviorBase<T> : Behavior<T> where T : BindableObject
    {
        public T AssociatedObject { get; private set; }

        protected override void OnAttachedTo(T bindable)
        {
            base.OnAttachedTo(bindable);

            AssociatedObject = bindable;

            // A null context is not copied, so a context already set on the behavior stays until
            // the element raises BindingContextChanged.
            if (bindable.BindingContext != null)
            {
                BindingContext = bindable.BindingContext;
            }

            bindable.BindingContextChanged += OnBindableOnBindingContextChanged;
        }

        protected override void OnDetachingFrom(T bindable)
        {
            base.OnDetachingFrom(bindable);
            
            bindable.BindingContextChanged -= OnBindableOnBindingContextChanged;
        }

        private void OnBindableOnBindingContextChanged(object sender, System.EventArgs args)
        {
            BindingContext = AssociatedObject.BindingContext;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }
    }
}
