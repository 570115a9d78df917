/*
 * Defers a Xamarin.Forms effect's setup until its native Android view is attached to a window,
 * then forwards attach, detach and element property changes to three abstract hooks that
 * subclasses implement. The sealed overrides choose the view (the container if present, otherwise
 * the control) and skip work when it is not alive. Property changes are passed on only after the
 * attached-to-window flag has been set.
 */
using System.ComponentModel;
using Android.Views;
using Galralio.Droid.Extensions;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

using XView = Android.Views.View;
using XElement = Xamarin.Forms.Element;

namespace Galralio.Droid.Effects
{
    [Preserve(AllMembers = true)]
    public abstract class BasePlatformEffect : PlatformEffect
    {
        /// <summary>
        /// Set once the view reaches a window; nothing in this class resets it.
        /// </summary>
        private bool _isAttachedToWindow;

        protected abstract void OnEffectAttached(XView view, XElement element);
        protected abstract void OnEffectDetached(XView view);

        protected abstract void OnEffectElementPropertyChanged(PropertyChangedEventArgs args, XView view,
            XElement element);

        protected virtual XView View => Container ?? Control;

        protected sealed override void OnAttached()
        {
            var view = View;
            if (view.IsNotAlive()) return;

            // The view is already in a window, so run the setup now instead of waiting for the
            // event.
            if (view.IsAttachedToWindow)
            {
                ViewOnViewAttachedToWindow();
                return;
            }

            view.ViewAttachedToWindow += ViewOnViewAttachedToWindow;
        }

        protected sealed override void OnDetached()
        {
            var view = View;
            if (!view.IsAlive()) return;
            OnEffectDetached(view);
            view.ViewAttachedToWindow -= ViewOnViewAttachedToWindow;
        }

        protected sealed override void OnElementPropertyChanged(PropertyChangedEventArgs args)
        {
            base.OnElementPropertyChanged(args);
            if (_isAttachedToWindow && View.IsAlive() && Element != null)
                OnEffectElementPropertyChanged(args, View, Element);
        }

        /// <summary>
        /// The default parameters let OnAttached call this directly as well as use it as the event
        /// handler.
        /// </summary>
        private void ViewOnViewAttachedToWindow(object sender = null, View.ViewAttachedToWindowEventArgs e = null)
        {
            _isAttachedToWindow = true;
            var view = View;
            var element = Element;
            if (view.IsAlive() && element != null)
                OnEffectAttached(view, element);
        }
    }
}
