/*
 * Wraps two optional delegates as a Glide request listener, so C# lambdas can handle the
 * load-success and load-failure callbacks that Glide makes from the Java side.
 */
using System;
using Bumptech.Glide.Load;
using Bumptech.Glide.Load.Engine;
using Bumptech.Glide.Request;
using Bumptech.Glide.Request.Target;
using Object = Java.Lang.Object;

namespace Galralio.Droid.Libs.Glidex
{
    public class
        GlideRequestListener : Java.Lang.Object,
            IRequestListener
    {
        private readonly Func<Object, Object, ITarget, DataSource, bool, bool> _resourceReady;
        private readonly Func<GlideException, Object, ITarget, bool, bool> _loadFailed;

        public GlideRequestListener(Func<Object, Object, ITarget, DataSource, bool, bool> resourceReady = null,
            Func<GlideException, Object, ITarget, bool, bool> loadFailed = null)
        {
            _resourceReady = resourceReady;
            _loadFailed = loadFailed;
        }

        public bool OnLoadFailed(GlideException p0, Object p1, ITarget p2, bool p3)
        {
            // With no delegate supplied, this returns false, so Glide carries on with its default
            // failure handling.
            return _loadFailed?.Invoke(p0, p1, p2, p3) ?? false;
        }

        public bool OnResourceReady(Object p0, Object p1, ITarget p2, DataSource p3, bool p4)
        {
            // The same rule applies here: without a delegate it returns false, and Glide delivers
            // the resource to the target as usual.
            return _resourceReady?.Invoke(p0, p1, p2, p3, p4) ?? false;
        }
    }
}
