#pragma warning disable 1591

delegate void _JniMarshal_PPILII_V (nint jnienv, nint klass, int p0, nint p1, int p2, int p3);
delegate void _JniMarshal_PPILL_V (nint jnienv, nint klass, int p0, nint p1, nint p2);
delegate void _JniMarshal_PPIL_V (nint jnienv, nint klass, int p0, nint p1);
delegate void _JniMarshal_PPL_V (nint jnienv, nint klass, nint p0);
delegate nint _JniMarshal_PP_L (nint jnienv, nint klass);
delegate void _JniMarshal_PP_V (nint jnienv, nint klass);
