using Android.Runtime;
using Java.Interop;
using System;
using Com.Adjust.Sdk;
using Org.Json;

namespace Com.Adjust.Sdk
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustSessionSuccess']"
    [global::Android.Runtime.RegisterAttribute("com/adjust/sdk/AdjustSessionSuccess", DoNotGenerateAcw=true)]
    public class AdjustSessionSuccess : global::Java.Lang.Object
    {
        // Metadata.xml XPath field reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustSessionSuccess']"
        [global::Android.Runtime.Register ("adid")]
        public string Adid {
            // Each read asks the JVM for the field again and builds a new managed string, so
            // repeated reads pay a JNI round trip every time.
            get { return global::Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("adid.Ljava/lang/String;", this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef); }
            set {
                // The setter makes its own local Java string from the managed value, so it owns
                // this reference and must release it.
                IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
                try {
                    _members.InstanceFields.SetValue ("adid.Ljava/lang/String;", this, new JniObjectReference (native_value));
                } finally {
                    // Releasing in finally keeps the local reference table from filling up when
                    // the field write throws, or when many properties are set in one native frame.
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustSessionSuccess']"
        [global::Android.Runtime.Register ("jsonResponse")]
        public global::Org.Json.JSONObject JsonResponse {
            // The field read returns a local reference, and TransferLocalRef passes it to
            // GetObject to release, so it is not deleted here.
            get { return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (_members.InstanceFields.GetObjectValue ("jsonResponse.Lorg/json/JSONObject;", this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef); }
            set {
                // ToLocalJniHandle gives a new local reference to the existing Java object rather
                // than a copy, so later changes to that JSONObject show through this field.
                IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue ("jsonResponse.Lorg/json/JSONObject;", this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustSessionSuccess']"
        [global::Android.Runtime.Register ("message")]
        public string Message {
            // The string form "name.Ljava/lang/String;" must match the Java field's name and type
            // exactly, or the field lookup fails at run time.
            get { return global::Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("message.Ljava/lang/String;", this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef); }
            set {
                IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
                try {
                    _members.InstanceFields.SetValue ("message.Ljava/lang/String;", this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustSessionSuccess']"
        [global::Android.Runtime.Register ("timestamp")]
        public string Timestamp {
            // The timestamp is stored as a string on the Java side, so it is exposed unparsed.
            get { return global::Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("timestamp.Ljava/lang/String;", this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef); }
            set {
                IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
                try {
                    _members.InstanceFields.SetValue ("timestamp.Ljava/lang/String;", this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// One shared member table per class caches the class and field lookups, so each field is
        /// resolved only once.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/adjust/sdk/AdjustSessionSuccess", typeof (AdjustSessionSuccess));

        internal static IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used when the runtime wraps an existing Java object; transfer says whether this wrapper
        /// takes over the given reference.
        /// </summary>
        protected AdjustSessionSuccess (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustSessionSuccess']/constructor[@name='AdjustSessionSuccess' and count(parameter)=0]"
        [global::Android.Runtime.Register (".ctor", "()V", "")]
        public unsafe AdjustSessionSuccess ()
            : base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A subclass or activation path may already have bound a Java object, and creating a
            // second one would orphan the first.
            if (Handle != global::System.IntPtr.Zero)
                return;

            // Creation is split in two so the handle can be set before the Java constructor
            // finishes, which lets calls that come back during construction find this wrapper.
            JniObjectReference native__p0 = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
            SetHandle (native__p0.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
        }
    }
}
