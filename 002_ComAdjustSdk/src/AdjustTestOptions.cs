using Android.Runtime;
using Java.Interop;
using System;
using Android.Content;

namespace Com.Adjust.Sdk
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustTestOptions']"
    [global::Android.Runtime.RegisterAttribute("com/adjust/sdk/AdjustTestOptions", DoNotGenerateAcw=true)]
    public class AdjustTestOptions : global::Java.Lang.Object
    {
        // Metadata.xml XPath field reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustTestOptions']"
        [global::Android.Runtime.Register ("basePath")]
        public string BasePath {
            // Reads and writes go straight to the Java field, so an option set here is seen by the
            // Java side with no extra sync step.
            get { return global::Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("basePath.Ljava/lang/String;", this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef); }
            set {
                // A local reference is created per write and deleted below, so setting options in
                // a loop does not grow the local reference table.
                IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
                try {
                    _members.InstanceFields.SetValue ("basePath.Ljava/lang/String;", this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustTestOptions']"
        [global::Android.Runtime.Register ("baseUrl")]
        public string BaseUrl {
            get { return global::Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("baseUrl.Ljava/lang/String;", this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef); }
            set {
                IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
                try {
                    _members.InstanceFields.SetValue ("baseUrl.Ljava/lang/String;", this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustTestOptions']"
        [global::Android.Runtime.Register ("context")]
        public global::Android.Content.Context Context {
            // The Context held here is the same Java object the caller passed in, kept alive by
            // the Java field, not by this wrapper.
            get { return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (_members.InstanceFields.GetObjectValue ("context.Landroid/content/Context;", this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef); }
            set {
                // ToLocalJniHandle makes a local reference that points to the caller's Context;
                // deleting it afterward leaves the field's own reference in place.
                IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue ("context.Landroid/content/Context;", this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustTestOptions']"
        [global::Android.Runtime.Register ("disableSigning")]
        public global::Java.Lang.Boolean DisableSigning {
            // The boxed Boolean type lets the field be null, which stays distinct from false;
            // GetObject hands back null when the field was never set.
            get { return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (_members.InstanceFields.GetObjectValue ("disableSigning.Ljava/lang/Boolean;", this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef); }
            set {
                // Assigning null stores a null reference in the Java field, which clears the
                // option instead of setting it to false.
                IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue ("disableSigning.Ljava/lang/Boolean;", this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustTestOptions']"
        [global::Android.Runtime.Register ("enableSigning")]
        public global::Java.Lang.Boolean EnableSigning {
            // Both EnableSigning and DisableSigning are separate nullable fields; setting one does
            // not clear the other.
            get { return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (_members.InstanceFields.GetObjectValue ("enableSigning.Ljava/lang/Boolean;", this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef); }
            set {
                IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue ("enableSigning.Ljava/lang/Boolean;", this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustTestOptions']"
        [global::Android.Runtime.Register ("gdprPath")]
        public string GdprPath {
            // The descriptor string carries the field's declared type, so changing the Java
            // field's type also means changing this literal in both the getter and the setter.
            get { return global::Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("gdprPath.Ljava/lang/String;", this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef); }
            set {
                IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
                try {
                    _members.InstanceFields.SetValue ("gdprPath.Ljava/lang/String;", this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustTestOptions']"
        [global::Android.Runtime.Register ("gdprUrl")]
        public string GdprUrl {
            get { return global::Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("gdprUrl.Ljava/lang/String;", this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef); }
            set {
                IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
                try {
                    _members.InstanceFields.SetValue ("gdprUrl.Ljava/lang/String;", this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustTestOptions']"
        [global::Android.Runtime.Register ("noBackoffWait")]
        public global::Java.Lang.Boolean NoBackoffWait {
            // As with the other Boolean options, null here is a third state and not the same as
            // false.
            get { return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (_members.InstanceFields.GetObjectValue ("noBackoffWait.Ljava/lang/Boolean;", this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef); }
            set {
                IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue ("noBackoffWait.Ljava/lang/Boolean;", this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustTestOptions']"
        [global::Android.Runtime.Register ("sessionIntervalInMilliseconds")]
        public global::Java.Lang.Long SessionIntervalInMilliseconds {
            // Interval fields are boxed Long values in milliseconds; null leaves the value unset,
            // and a value such as 1000 means one second.
            get { return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (_members.InstanceFields.GetObjectValue ("sessionIntervalInMilliseconds.Ljava/lang/Long;", this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef); }
            set {
                // The Java.Lang.Long wrapper is passed by reference, so the field shares that
                // boxed object rather than copying its number.
                IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue ("sessionIntervalInMilliseconds.Ljava/lang/Long;", this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustTestOptions']"
        [global::Android.Runtime.Register ("subscriptionPath")]
        public string SubscriptionPath {
            get { return global::Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("subscriptionPath.Ljava/lang/String;", this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef); }
            set {
                IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
                try {
                    _members.InstanceFields.SetValue ("subscriptionPath.Ljava/lang/String;", this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustTestOptions']"
        [global::Android.Runtime.Register ("subscriptionUrl")]
        public string SubscriptionUrl {
            get { return global::Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("subscriptionUrl.Ljava/lang/String;", this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef); }
            set {
                IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
                try {
                    _members.InstanceFields.SetValue ("subscriptionUrl.Ljava/lang/String;", this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustTestOptions']"
        [global::Android.Runtime.Register ("subsessionIntervalInMilliseconds")]
        public global::Java.Lang.Long SubsessionIntervalInMilliseconds {
            // This uses the same millisecond unit and null handling as
            // SessionIntervalInMilliseconds.
            get { return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (_members.InstanceFields.GetObjectValue ("subsessionIntervalInMilliseconds.Ljava/lang/Long;", this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef); }
            set {
                IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue ("subsessionIntervalInMilliseconds.Ljava/lang/Long;", this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustTestOptions']"
        [global::Android.Runtime.Register ("teardown")]
        public global::Java.Lang.Boolean Teardown {
            // Null, true and false are three separate states of this field; callers must check for
            // null before unboxing.
            get { return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (_members.InstanceFields.GetObjectValue ("teardown.Ljava/lang/Boolean;", this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef); }
            set {
                IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue ("teardown.Ljava/lang/Boolean;", this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustTestOptions']"
        [global::Android.Runtime.Register ("timerIntervalInMilliseconds")]
        public global::Java.Lang.Long TimerIntervalInMilliseconds {
            // Null means unset, as with the other Long options.
            get { return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (_members.InstanceFields.GetObjectValue ("timerIntervalInMilliseconds.Ljava/lang/Long;", this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef); }
            set {
                IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue ("timerIntervalInMilliseconds.Ljava/lang/Long;", this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustTestOptions']"
        [global::Android.Runtime.Register ("timerStartInMilliseconds")]
        public global::Java.Lang.Long TimerStartInMilliseconds {
            // Both timer values are milliseconds; for example 500 here and 2000 for the interval
            // would mean a start after half a second, then a tick every two seconds.
            get { return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (_members.InstanceFields.GetObjectValue ("timerStartInMilliseconds.Ljava/lang/Long;", this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef); }
            set {
                IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue ("timerStartInMilliseconds.Ljava/lang/Long;", this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustTestOptions']"
        [global::Android.Runtime.Register ("tryInstallReferrer")]
        public global::Java.Lang.Boolean TryInstallReferrer {
            get { return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (_members.InstanceFields.GetObjectValue ("tryInstallReferrer.Ljava/lang/Boolean;", this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef); }
            set {
                IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue ("tryInstallReferrer.Ljava/lang/Boolean;", this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// The JNI name must match the Java class path in the library exactly, or the class lookup
        /// fails when this type is first used.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/adjust/sdk/AdjustTestOptions", typeof (AdjustTestOptions));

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
        /// Protected so that only subclasses and the runtime wrap existing Java references.
        /// </summary>
        protected AdjustTestOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustTestOptions']/constructor[@name='AdjustTestOptions' and count(parameter)=0]"
        [global::Android.Runtime.Register (".ctor", "()V", "")]
        public unsafe AdjustTestOptions ()
            : base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Returns at once when a derived type has already created and bound the Java peer.
            if (Handle != global::System.IntPtr.Zero)
                return;

            JniObjectReference native__p0 = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
            // TransferLocalRef lets SetHandle take over the local reference and replace it with a
            // reference this wrapper owns.
            SetHandle (native__p0.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
        }
    }
}
