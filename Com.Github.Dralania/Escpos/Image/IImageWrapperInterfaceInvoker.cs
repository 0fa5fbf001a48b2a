/*
 * Lets C# call getBytes on any Java object reached through the ImageWrapperInterface interface,
 * handing over an EscPosImage and receiving a managed copy of the returned Java byte array. The
 * life cycle matches ICoffeeImageInvoker: Validate checks the handle's type before the base
 * constructor takes it, the constructor keeps a global reference to the object's class for method
 * lookups, and Dispose frees that reference. Unlike GraphicsImageWrapper, calls go through a
 * method ID cached per instance rather than a shared member table. The static n_GetBytes path
 * serves the reverse direction, with Java calling a managed implementation.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Github.Dralania.Escpos.Image
{
    [global::Android.Runtime.Register("com/github/dralania/escpos/image/ImageWrapperInterface", DoNotGenerateAcw = true)]
    internal class IImageWrapperInterfaceInvoker : global::Java.Lang.Object, IImageWrapperInterface {
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/github/dralania/escpos/image/ImageWrapperInterface", typeof (IImageWrapperInterfaceInvoker));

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
        /// Global class reference, alive from the constructor until Dispose. It is required for the
        /// method lookup in GetBytes.
        /// </summary>
        IntPtr class_ref;

        public static IImageWrapperInterface? GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<IImageWrapperInterface> (handle, transfer);
        }

        static IntPtr Validate (IntPtr handle)
        {
            // Rejects a handle of the wrong Java type with an InvalidCastException before the
            // wrapper takes ownership of it.
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                        JNIEnv.GetClassNameFromInstance (handle), "com.github.dralania.escpos.image.ImageWrapperInterface"));
            return handle;
        }

        protected override void Dispose (bool disposing)
        {
            // Frees the class reference once; zeroing it makes a repeated Dispose harmless.
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public IImageWrapperInterfaceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // Promotes the short-lived local class reference to a global one, then deletes the
            // local copy.
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

        static Delegate cb_getBytes_Lcom_github_dralania_escpos_image_EscPosImage_;
#pragma warning disable 0169
        static Delegate GetGetBytes_Lcom_github_dralania_escpos_image_EscPosImage_Handler ()
        {
            if (cb_getBytes_Lcom_github_dralania_escpos_image_EscPosImage_ == null)
                cb_getBytes_Lcom_github_dralania_escpos_image_EscPosImage_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetBytes_Lcom_github_dralania_escpos_image_EscPosImage_);
            return cb_getBytes_Lcom_github_dralania_escpos_image_EscPosImage_;
        }

        /// <summary>
        /// The receiver and p0 are resolved without taking ownership, since Java owns the incoming
        /// references during the call. The managed byte array result is copied into a new Java
        /// array.
        /// </summary>
        static IntPtr n_GetBytes_Lcom_github_dralania_escpos_image_EscPosImage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            IImageWrapperInterface __this = global::Java.Lang.Object.GetObject<IImageWrapperInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            EscPosImage? p0 = global::Java.Lang.Object.GetObject<EscPosImage> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            IntPtr __ret = JNIEnv.NewArray (__this.GetBytes (p0));
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Resolved once per wrapper against the concrete class. The signature string must match
        /// the Java declaration exactly.
        /// </summary>
        IntPtr id_getBytes_Lcom_github_dralania_escpos_image_EscPosImage_;
        public unsafe byte[] GetBytes (EscPosImage? p0)
        {
            if (id_getBytes_Lcom_github_dralania_escpos_image_EscPosImage_ == IntPtr.Zero)
                id_getBytes_Lcom_github_dralania_escpos_image_EscPosImage_ = JNIEnv.GetMethodID (class_ref, "getBytes", "(Lcom/github/dralania/escpos/image/EscPosImage;)[B");
            JValue* __args = stackalloc JValue [1];
            // A null p0 reaches Java as a null reference.
            __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            // After the bytes are copied into a new managed array, TransferLocalRef releases the
            // Java result's local reference.
            byte[]? __ret = (byte[]?) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_getBytes_Lcom_github_dralania_escpos_image_EscPosImage_, __args), JniHandleOwnership.TransferLocalRef, typeof (byte));
            return __ret;
        }
    }
}
