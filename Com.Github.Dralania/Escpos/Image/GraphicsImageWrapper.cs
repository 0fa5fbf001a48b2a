/*
 * Lets C# code drive a Java image-encoding class. GetBytes hands an EscPosImage to the Java
 * getBytes method and copies the returned Java byte array into a managed one. SetGraphicsImageBxBy
 * and SetJustification forward options to the Java object and return the Java result as a wrapper.
 * Every managed call goes through the shared static _members table, which finds Java members by
 * name and JNI signature string. Calls from Java into a managed subclass that overrides one of
 * these methods come back through the static n_ methods, located by the handler name in each
 * Register attribute. The nested GraphicsImageBxBy type proxies a Java enum whose constants carry
 * two int fields.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Github.Dralania.Escpos.Image
{
    [global::Android.Runtime.RegisterAttribute ("com/github/dralania/escpos/image/GraphicsImageWrapper", DoNotGenerateAcw=true)]
    public class GraphicsImageWrapper : global::Java.Lang.Object, global::Com.Github.Dralania.Escpos.Image.IEscPosConst, global::Com.Github.Dralania.Escpos.Image.IImageWrapperInterface {
        /// <summary>
        /// One JNI member table for this type, keyed by the Java class name. Every field and method
        /// lookup in this class resolves through it, so the name must match the Java class exactly.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/github/dralania/escpos/image/GraphicsImageWrapper", typeof (GraphicsImageWrapper));

        /// <summary>
        /// Raw handle of the Java class reference held by _members. That reference is owned by
        /// _members, not by the caller.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType report the Java class and managed type of this binding
        /// layer to the runtime, both taken from the shared _members table.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used when the runtime wraps an existing Java instance. The transfer value decides
        /// ownership of the passed reference: with TransferLocalRef the wrapper keeps its own
        /// reference and the local one is released.
        /// </summary>
        protected GraphicsImageWrapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        [Register (".ctor", "()V", "")]
        public unsafe GraphicsImageWrapper () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero Handle means this managed object is already bound to a Java instance, so
            // no second Java object is created.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // Passing the runtime type rather than GraphicsImageWrapper lets a managed
                // subclass be created as its own Java peer class instead of the base Java class.
                var __o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
                // Ownership of the new local reference passes to this wrapper, which keeps a
                // longer-lived reference and releases the local one.
                SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
                // Completes the two-step creation started above. It must come after SetHandle,
                // since it works on the handle just stored on this object.
                _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
            } finally {
            }
        }

        /// <summary>
        /// Cached delegate for Java-to-managed getBytes calls. It is built once, on the first
        /// request to the handler below, and then reused; the static field keeps it referenced for
        /// as long as the type is loaded.
        /// </summary>
        static Delegate cb_getBytes_Lcom_github_dralania_escpos_image_EscPosImage_;
#pragma warning disable 0169
        /// <summary>
        /// Named by the third argument of the Register attribute on GetBytes, which is how the
        /// runtime finds it when wiring up a managed subclass. JNINativeWrapper.CreateDelegate
        /// wraps n_GetBytes so that exceptions thrown in managed code are passed back to Java
        /// rather than crossing JNI unhandled.
        /// </summary>
        static Delegate GetGetBytes_Lcom_github_dralania_escpos_image_EscPosImage_Handler ()
        {
            if (cb_getBytes_Lcom_github_dralania_escpos_image_EscPosImage_ == null)
                cb_getBytes_Lcom_github_dralania_escpos_image_EscPosImage_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetBytes_Lcom_github_dralania_escpos_image_EscPosImage_);
            return cb_getBytes_Lcom_github_dralania_escpos_image_EscPosImage_;
        }

        /// <summary>
        /// Entry point from Java. It resolves the managed peers for the receiver and the argument
        /// without taking ownership, since JNI owns those references for the duration of the call.
        /// It then calls the virtual GetBytes, so a subclass override runs, and copies the managed
        /// result into a new Java byte array returned as a local reference.
        /// </summary>
        static IntPtr n_GetBytes_Lcom_github_dralania_escpos_image_EscPosImage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_image)
        {
            global::Com.Github.Dralania.Escpos.Image.GraphicsImageWrapper __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.GraphicsImageWrapper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // image is null when Java passed null.
            global::Com.Github.Dralania.Escpos.Image.EscPosImage? image = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.EscPosImage> (native_image, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.NewArray (__this.GetBytes (image));
            return __ret;
        }
#pragma warning restore 0169

        [Register ("getBytes", "(Lcom/github/dralania/escpos/image/EscPosImage;)[B", "GetGetBytes_Lcom_github_dralania_escpos_image_EscPosImage_Handler")]
        public virtual unsafe byte[] GetBytes (global::Com.Github.Dralania.Escpos.Image.EscPosImage? image)
        {
            // A null image is sent to Java as a null reference. InvokeVirtualObjectMethod
            // dispatches virtually on the Java side; the returned Java byte[] is then copied into
            // a new managed array, and TransferLocalRef releases its local reference.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (image == null ? IntPtr.Zero : ((global::Java.Lang.Object) image).Handle);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getBytes.(Lcom/github/dralania/escpos/image/EscPosImage;)[B", this, __args);
                return (byte[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
            } finally {
                // Keeps the image wrapper reachable until the Java call returns. Otherwise the
                // collector could finalize it and release its handle while Java is still reading
                // the object.
                global::System.GC.KeepAlive (image);
            }
        }

        /// <summary>
        /// Connector pair for setGraphicsImageBxBy, built the same way as the getBytes pair above.
        /// </summary>
        static Delegate cb_setGraphicsImageBxBy_Lcom_github_dralania_escpos_image_GraphicsImageWrapper_GraphicsImageBxBy_;
#pragma warning disable 0169
        static Delegate GetSetGraphicsImageBxBy_Lcom_github_dralania_escpos_image_GraphicsImageWrapper_GraphicsImageBxBy_Handler ()
        {
            if (cb_setGraphicsImageBxBy_Lcom_github_dralania_escpos_image_GraphicsImageWrapper_GraphicsImageBxBy_ == null)
                cb_setGraphicsImageBxBy_Lcom_github_dralania_escpos_image_GraphicsImageWrapper_GraphicsImageBxBy_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetGraphicsImageBxBy_Lcom_github_dralania_escpos_image_GraphicsImageWrapper_GraphicsImageBxBy_);
            return cb_setGraphicsImageBxBy_Lcom_github_dralania_escpos_image_GraphicsImageWrapper_GraphicsImageBxBy_;
        }

        static IntPtr n_SetGraphicsImageBxBy_Lcom_github_dralania_escpos_image_GraphicsImageWrapper_GraphicsImageBxBy_ (IntPtr jnienv, IntPtr native__this, IntPtr native_graphicsImageBxBy)
        {
            global::Com.Github.Dralania.Escpos.Image.GraphicsImageWrapper __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.GraphicsImageWrapper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Github.Dralania.Escpos.Image.GraphicsImageWrapper.GraphicsImageBxBy? graphicsImageBxBy = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.GraphicsImageWrapper.GraphicsImageBxBy> (native_graphicsImageBxBy, JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle hands Java a new local reference to the Java object behind the
            // returned managed wrapper.
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetGraphicsImageBxBy (graphicsImageBxBy));
            return __ret;
        }
#pragma warning restore 0169

        [Register ("setGraphicsImageBxBy", "(Lcom/github/dralania/escpos/image/GraphicsImageWrapper$GraphicsImageBxBy;)Lcom/github/dralania/escpos/image/GraphicsImageWrapper;", "GetSetGraphicsImageBxBy_Lcom_github_dralania_escpos_image_GraphicsImageWrapper_GraphicsImageBxBy_Handler")]
        public virtual unsafe global::Com.Github.Dralania.Escpos.Image.GraphicsImageWrapper SetGraphicsImageBxBy (global::Com.Github.Dralania.Escpos.Image.GraphicsImageWrapper.GraphicsImageBxBy? graphicsImageBxBy)
        {
            // Forwards the enum constant to the Java setter. Whatever GraphicsImageWrapper the
            // Java method returns comes back as a managed wrapper, so calls can be chained on the
            // result.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (graphicsImageBxBy == null ? IntPtr.Zero : ((global::Java.Lang.Object) graphicsImageBxBy).Handle);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setGraphicsImageBxBy.(Lcom/github/dralania/escpos/image/GraphicsImageWrapper$GraphicsImageBxBy;)Lcom/github/dralania/escpos/image/GraphicsImageWrapper;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.GraphicsImageWrapper> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            } finally {
                // Holds the argument's wrapper alive across the JNI call, for the same reason as
                // in GetBytes.
                global::System.GC.KeepAlive (graphicsImageBxBy);
            }
        }

        /// <summary>
        /// Connector pair for setJustification, mirroring the setGraphicsImageBxBy pair. The
        /// argument is an EscPosConstJustification peer resolved without taking ownership.
        /// </summary>
        static Delegate cb_setJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_;
#pragma warning disable 0169
        static Delegate GetSetJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_Handler ()
        {
            if (cb_setJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_ == null)
                cb_setJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_);
            return cb_setJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_;
        }

        static IntPtr n_SetJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_ (IntPtr jnienv, IntPtr native__this, IntPtr native_justification)
        {
            global::Com.Github.Dralania.Escpos.Image.GraphicsImageWrapper __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.GraphicsImageWrapper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Github.Dralania.Escpos.EscPosConstJustification? justification = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPosConstJustification> (native_justification, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetJustification (justification));
            return __ret;
        }
#pragma warning restore 0169

        [Register ("setJustification", "(Lcom/github/dralania/escpos/EscPosConst$Justification;)Lcom/github/dralania/escpos/image/GraphicsImageWrapper;", "GetSetJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_Handler")]
        public virtual unsafe global::Com.Github.Dralania.Escpos.Image.GraphicsImageWrapper SetJustification (global::Com.Github.Dralania.Escpos.EscPosConstJustification? justification)
        {
            // A null justification becomes a Java null. The member string must match the Java
            // method's exact JNI signature, including the nested EscPosConst$Justification class
            // name, or the lookup fails.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (justification == null ? IntPtr.Zero : ((global::Java.Lang.Object) justification).Handle);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setJustification.(Lcom/github/dralania/escpos/EscPosConst$Justification;)Lcom/github/dralania/escpos/image/GraphicsImageWrapper;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.GraphicsImageWrapper> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            } finally {
                global::System.GC.KeepAlive (justification);
            }
        }

        /// <summary>
        /// Mirrors the int constants of IEscPosConst, which this class implements. As C# const
        /// values they are copied into calling assemblies at build time, so a change on the Java
        /// side is not seen until those assemblies are rebuilt.
        /// </summary>
        public static class InterfaceConsts {

            /// <summary>
            /// The four values are the ASCII control codes ESC, GS, LF and NUL, as named in their
            /// Register attributes.
            /// </summary>
            [Register ("ESC")]
            public const int Esc = (int) 27;
            [Register ("GS")]
            public const int Gs = (int) 29;
            [Register ("LF")]
            public const int Lf = (int) 10;
            [Register ("NUL")]
            public const int Nul = (int) 0;
        }

        /// <summary>
        /// Proxy for the Java enum nested in GraphicsImageWrapper. Instances wrap existing Java
        /// constants and come from Java through the static constant properties, ValueOf or Values.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute ("com/github/dralania/escpos/image/GraphicsImageWrapper$GraphicsImageBxBy", DoNotGenerateAcw=true)]
        public sealed class GraphicsImageBxBy : global::Java.Lang.Enum {
            /// <summary>
            /// A separate member table for the nested Java class. Its lookups never use the outer
            /// class's table.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers ("com/github/dralania/escpos/image/GraphicsImageWrapper$GraphicsImageBxBy", typeof (GraphicsImageBxBy));

            /// <summary>
            /// Each constant property reads the Java static field on every access and wraps the
            /// returned local reference; nothing is cached on the managed side.
            /// </summary>
            [Register ("DoubleHeight")]
            public static global::Com.Github.Dralania.Escpos.Image.GraphicsImageWrapper.GraphicsImageBxBy DoubleHeight {
                get { return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.GraphicsImageWrapper.GraphicsImageBxBy> (_members.StaticFields.GetObjectValue ("DoubleHeight.Lcom/github/dralania/escpos/image/GraphicsImageWrapper$GraphicsImageBxBy;").Handle, JniHandleOwnership.TransferLocalRef)!; }
            }

            [Register ("DoubleWidth")]
            public static global::Com.Github.Dralania.Escpos.Image.GraphicsImageWrapper.GraphicsImageBxBy DoubleWidth {
                get { return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.GraphicsImageWrapper.GraphicsImageBxBy> (_members.StaticFields.GetObjectValue ("DoubleWidth.Lcom/github/dralania/escpos/image/GraphicsImageWrapper$GraphicsImageBxBy;").Handle, JniHandleOwnership.TransferLocalRef)!; }
            }

            [Register ("Normal_Default")]
            public static global::Com.Github.Dralania.Escpos.Image.GraphicsImageWrapper.GraphicsImageBxBy NormalDefault {
                get { return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.GraphicsImageWrapper.GraphicsImageBxBy> (_members.StaticFields.GetObjectValue ("Normal_Default.Lcom/github/dralania/escpos/image/GraphicsImageWrapper$GraphicsImageBxBy;").Handle, JniHandleOwnership.TransferLocalRef)!; }
            }

            [Register ("Quadruple")]
            public static global::Com.Github.Dralania.Escpos.Image.GraphicsImageWrapper.GraphicsImageBxBy Quadruple {
                get { return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.GraphicsImageWrapper.GraphicsImageBxBy> (_members.StaticFields.GetObjectValue ("Quadruple.Lcom/github/dralania/escpos/image/GraphicsImageWrapper$GraphicsImageBxBy;").Handle, JniHandleOwnership.TransferLocalRef)!; }
            }

            /// <summary>
            /// Bx and By read and write the Java instance int fields bx and by directly through
            /// JNI. A Java enum constant is a single shared instance, so setting Bx on DoubleWidth
            /// changes it for every holder of that constant, Java code included.
            /// </summary>
            [Register ("bx")]
            public int Bx {
                get {
                    const string __id = "bx.I";

                    return _members.InstanceFields.GetInt32Value (__id, this);
                }

                set {
                    const string __id = "bx.I";

                    _members.InstanceFields.SetValue (__id, this, value);
                }
            }

            [Register ("by")]
            public int By {
                get {
                    const string __id = "by.I";

                    return _members.InstanceFields.GetInt32Value (__id, this);
                }

                set {
                    const string __id = "by.I";

                    _members.InstanceFields.SetValue (__id, this, value);
                }
            }

            internal static IntPtr class_ref {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get { return _members; }
            }

            protected override IntPtr ThresholdClass {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Internal, and takes an existing handle, so C# code elsewhere cannot construct new
            /// constants.
            /// </summary>
            internal GraphicsImageBxBy (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            [Register ("valueOf", "(Ljava/lang/String;)Lcom/github/dralania/escpos/image/GraphicsImageWrapper$GraphicsImageBxBy;", "")]
            public static unsafe global::Com.Github.Dralania.Escpos.Image.GraphicsImageWrapper.GraphicsImageBxBy? ValueOf (string? name)
            {
                // Converts name to a Java string local reference; the finally block deletes it
                // whether or not the call succeeds.
                IntPtr native_name = JNIEnv.NewString (name);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_name);
                    // Java's Enum.valueOf throws for a name that matches no constant. Callers must
                    // pass the Java constant name, such as "Normal_Default", not the C# property
                    // name NormalDefault.
                    var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/github/dralania/escpos/image/GraphicsImageWrapper$GraphicsImageBxBy;", __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.GraphicsImageWrapper.GraphicsImageBxBy> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_name);
                }
            }

            [Register ("values", "()[Lcom/github/dralania/escpos/image/GraphicsImageWrapper$GraphicsImageBxBy;", "")]
            public static unsafe global::Com.Github.Dralania.Escpos.Image.GraphicsImageWrapper.GraphicsImageBxBy[]? Values ()
            {
                try {
                    // Java values() returns a fresh array on each call, and it is copied into a
                    // new managed array of wrappers. Changing the returned array therefore affects
                    // neither Java nor later calls.
                    var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/github/dralania/escpos/image/GraphicsImageWrapper$GraphicsImageBxBy;", null);
                    return (global::Com.Github.Dralania.Escpos.Image.GraphicsImageWrapper.GraphicsImageBxBy[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Github.Dralania.Escpos.Image.GraphicsImageWrapper.GraphicsImageBxBy));
                } finally {
                }
            }
        }
    }
}
