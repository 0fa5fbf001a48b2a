/*
 * Wraps a Java object known only through the CoffeeImage interface, so C# can call its getHeight,
 * getWidth, getRGB and getSubimage methods. The constructor first checks that the handle is an
 * instance of that interface, then keeps the object's runtime class through a global reference.
 * Each member looks up its JNI method ID against that class on first use, caches it per instance
 * and calls through JNIEnv. Static n_ methods carry calls the other way, from Java into managed
 * ICoffeeImage implementations, and Dispose releases the class reference.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Github.Dralania.Escpos.Image
{
    [global::Android.Runtime.Register("com/github/dralania/escpos/image/CoffeeImage", DoNotGenerateAcw = true)]
    internal class ICoffeeImageInvoker : global::Java.Lang.Object, ICoffeeImage {
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/github/dralania/escpos/image/CoffeeImage", typeof (ICoffeeImageInvoker));

        /// <summary>
        /// Class reference of the interface itself, used only by Validate. Instance calls use the
        /// per-object class_ref instead.
        /// </summary>
        static IntPtr java_class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Global reference to the concrete Java class of the wrapped object, created in the
        /// constructor and deleted in Dispose. Every method ID is resolved against it, so it must
        /// be set before any member is called.
        /// </summary>
        IntPtr class_ref;

        /// <summary>
        /// Returns an existing or new managed wrapper for the handle; transfer decides whether the
        /// passed reference is consumed.
        /// </summary>
        public static ICoffeeImage? GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<ICoffeeImage> (handle, transfer);
        }

        /// <summary>
        /// Runs before the base constructor takes the handle. A wrongly typed object is rejected
        /// with an InvalidCastException naming its actual Java class before any wrapper owns it.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                        JNIEnv.GetClassNameFromInstance (handle), "com.github.dralania.escpos.image.CoffeeImage"));
            return handle;
        }

        protected override void Dispose (bool disposing)
        {
            // Deletes the global class reference once and zeroes it, so a second Dispose does not
            // delete it again.
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public ICoffeeImageInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // GetObjectClass returns a local reference that is only valid during the current JNI
            // call. Promoting it to a global reference keeps it valid for the wrapper's lifetime,
            // after which the local one is deleted.
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

        /// <summary>
        /// Connector delegates like this one let Java call into managed classes that implement
        /// ICoffeeImage. Each is built once, on demand.
        /// </summary>
        static Delegate cb_getHeight;
#pragma warning disable 0169
        static Delegate GetGetHeightHandler ()
        {
            if (cb_getHeight == null)
                cb_getHeight = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetHeight);
            return cb_getHeight;
        }

        static int n_GetHeight (IntPtr jnienv, IntPtr native__this)
        {
            ICoffeeImage __this = global::Java.Lang.Object.GetObject<ICoffeeImage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.Height;
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID cached per instance on first use. A JNI method ID stays valid while its class
        /// is loaded, so the lookup runs only once per wrapper.
        /// </summary>
        IntPtr id_getHeight;
        public unsafe int Height {
            get {
                if (id_getHeight == IntPtr.Zero)
                    id_getHeight = JNIEnv.GetMethodID (class_ref, "getHeight", "()I");
                return JNIEnv.CallIntMethod (Handle, id_getHeight);
            }
        }

        static Delegate cb_getWidth;
#pragma warning disable 0169
        static Delegate GetGetWidthHandler ()
        {
            if (cb_getWidth == null)
                cb_getWidth = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetWidth);
            return cb_getWidth;
        }

        static int n_GetWidth (IntPtr jnienv, IntPtr native__this)
        {
            ICoffeeImage __this = global::Java.Lang.Object.GetObject<ICoffeeImage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.Width;
        }
#pragma warning restore 0169

        IntPtr id_getWidth;
        public unsafe int Width {
            get {
                if (id_getWidth == IntPtr.Zero)
                    id_getWidth = JNIEnv.GetMethodID (class_ref, "getWidth", "()I");
                return JNIEnv.CallIntMethod (Handle, id_getWidth);
            }
        }

        static Delegate cb_getRGB_II;
#pragma warning disable 0169
        static Delegate GetGetRGB_IIHandler ()
        {
            if (cb_getRGB_II == null)
                cb_getRGB_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_I) n_GetRGB_II);
            return cb_getRGB_II;
        }

        static int n_GetRGB_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
        {
            ICoffeeImage __this = global::Java.Lang.Object.GetObject<ICoffeeImage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.GetRGB (p0, p1);
        }
#pragma warning restore 0169

        IntPtr id_getRGB_II;
        public unsafe int GetRGB (int p0, int p1)
        {
            if (id_getRGB_II == IntPtr.Zero)
                id_getRGB_II = JNIEnv.GetMethodID (class_ref, "getRGB", "(II)I");
            // Both ints are passed unchanged and in order. The JValue storage is on the stack and
            // lives only for this call.
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            return JNIEnv.CallIntMethod (Handle, id_getRGB_II, __args);
        }

        static Delegate cb_getSubimage_IIII;
#pragma warning disable 0169
        static Delegate GetGetSubimage_IIIIHandler ()
        {
            if (cb_getSubimage_IIII == null)
                cb_getSubimage_IIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIII_L) n_GetSubimage_IIII);
            return cb_getSubimage_IIII;
        }

        /// <summary>
        /// The managed result is returned to Java as a new local reference to its Java object.
        /// </summary>
        static IntPtr n_GetSubimage_IIII (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3)
        {
            ICoffeeImage __this = global::Java.Lang.Object.GetObject<ICoffeeImage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle (__this.GetSubimage (p0, p1, p2, p3));
        }
#pragma warning restore 0169

        IntPtr id_getSubimage_IIII;
        public unsafe ICoffeeImage GetSubimage (int p0, int p1, int p2, int p3)
        {
            if (id_getSubimage_IIII == IntPtr.Zero)
                id_getSubimage_IIII = JNIEnv.GetMethodID (class_ref, "getSubimage", "(IIII)Lcom/github/dralania/escpos/image/CoffeeImage;");
            JValue* __args = stackalloc JValue [4];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            __args [3] = new JValue (p3);
            // The result is wrapped through the interface type, so it can be an invoker or an
            // existing managed implementation. TransferLocalRef releases the local reference
            // returned by CallObjectMethod.
            return global::Java.Lang.Object.GetObject<ICoffeeImage> (JNIEnv.CallObjectMethod (Handle, id_getSubimage_IIII, __args), JniHandleOwnership.TransferLocalRef)!;
        }

    }
}
