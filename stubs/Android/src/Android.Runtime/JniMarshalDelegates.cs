// Stand-in for the _JniMarshal_* callback delegate types that the Xamarin.Android build
// generates for binding assemblies: (JNIEnv*, this/class, arguments) -> result.
#pragma warning disable 1591

public delegate void _JniMarshal_PP_V(nint jnienv, nint klass);
public delegate nint _JniMarshal_PP_L(nint jnienv, nint klass);
public delegate bool _JniMarshal_PP_Z(nint jnienv, nint klass);
public delegate void _JniMarshal_PPL_V(nint jnienv, nint klass, nint p0);
public delegate nint _JniMarshal_PPL_L(nint jnienv, nint klass, nint p0);
public delegate nint _JniMarshal_PPI_L(nint jnienv, nint klass, int p0);
public delegate void _JniMarshal_PPLL_V(nint jnienv, nint klass, nint p0, nint p1);
public delegate void _JniMarshal_PPIL_V(nint jnienv, nint klass, int p0, nint p1);
public delegate void _JniMarshal_PPILL_V(nint jnienv, nint klass, int p0, nint p1, nint p2);
public delegate void _JniMarshal_PPILII_V(nint jnienv, nint klass, int p0, nint p1, int p2, int p3);
public delegate void _JniMarshal_PPLLZ_V(nint jnienv, nint klass, nint p0, nint p1, bool p2);
public delegate void _JniMarshal_PPLLL_V(nint jnienv, nint klass, nint p0, nint p1, nint p2);
