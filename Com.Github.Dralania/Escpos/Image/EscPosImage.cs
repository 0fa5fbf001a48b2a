/*
 * Wraps the Java class com/github/dralania/escpos/image/EscPosImage, which is built from an
 * ICoffeeImage and a Bitonal instance. It exposes sizes in bits and bytes, plus raster data as
 * byte streams. Construction passes the Java handles of both objects to the Java constructor.
 * After that, each size property, RasterBytes and GetRasterRows makes a new call into Java every
 * time it is read. Returned streams and lists are wrapped as managed objects that take over the
 * Java local reference, and the n_ handlers route Java calls to these members back into managed
 * overrides.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Github.Dralania.Escpos.Image {
	[Register ("com/github/dralania/escpos/image/EscPosImage", DoNotGenerateAcw = true)]
	public class EscPosImage : Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/github/dralania/escpos/image/EscPosImage", typeof (EscPosImage));

		/// <summary>
		/// Callback delegates, one per member that Java can call back into. Each is created on
		/// first request and then reused.
		/// </summary>
		static Delegate cb_getHeightOfImageInBits;
		static Delegate cb_getHorizontalBytesOfRaster;
		static Delegate cb_getRasterBytes;
		static Delegate cb_getRasterSizeInBytes;
		static Delegate cb_getWidthOfImageInBits;
		static Delegate cb_getRasterRows_I;

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java EscPosImage. The transfer value decides whether this wrapper
		/// takes over the given reference.
		/// </summary>
		protected EscPosImage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(Lcom/github/dralania/escpos/image/CoffeeImage;Lcom/github/dralania/escpos/image/Bitonal;)V", "")]
		public unsafe EscPosImage (ICoffeeImage image, Bitonal bitonalAlgorithm) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the Java object exists, so the constructor call
			// below is skipped.
			if (Handle != IntPtr.Zero)
				return;

			// The same signature string is used for both the start and the finish of construction,
			// so the two steps cannot disagree.
			const string signature = "(Lcom/github/dralania/escpos/image/CoffeeImage;Lcom/github/dralania/escpos/image/Bitonal;)V";
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [2];
				// A null image or algorithm reaches Java as a null reference. A non-null image
				// must be a Java.Lang.Object, otherwise this cast throws InvalidCastException
				// before any Java call is made.
				args [0] = new JniArgumentValue (image == null ? IntPtr.Zero : ((Java.Lang.Object) image).Handle);
				args [1] = new JniArgumentValue (bitonalAlgorithm == null ? IntPtr.Zero : bitonalAlgorithm.Handle);
				// Passing GetType() lets a managed subclass instantiate its own Java class.
				// SetHandle takes ownership of the local reference before the Java constructor
				// runs.
				var lref = _members.InstanceMethods.StartCreateInstance (signature, GetType (), args);
				SetHandle (lref.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (signature, this, args);
			} finally {
				// Keeps both argument wrappers alive until the Java constructor has returned, so
				// their handles stay valid while Java uses them.
				GC.KeepAlive (image);
				GC.KeepAlive (bitonalAlgorithm);
			}
		}

		static Delegate GetGetHeightOfImageInBitsHandler ()
		{
			if (cb_getHeightOfImageInBits == null)
				cb_getHeightOfImageInBits = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetHeightOfImageInBits));
			return cb_getHeightOfImageInBits;
		}

		/// <summary>
		/// Java calls to getHeightOfImageInBits reach the managed property here, without taking
		/// ownership of the caller's reference.
		/// </summary>
		static int n_GetHeightOfImageInBits (IntPtr jnienv, IntPtr native__this)
		{
			var self = Java.Lang.Object.GetObject<EscPosImage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return self.HeightOfImageInBits;
		}

		/// <summary>
		/// Fetched from Java on every read; no value is stored on the managed side.
		/// </summary>
		public virtual unsafe int HeightOfImageInBits {
			[Register ("getHeightOfImageInBits", "()I", "GetGetHeightOfImageInBitsHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getHeightOfImageInBits.()I", this, null);
			}
		}

		static Delegate GetGetHorizontalBytesOfRasterHandler ()
		{
			if (cb_getHorizontalBytesOfRaster == null)
				cb_getHorizontalBytesOfRaster = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetHorizontalBytesOfRaster));
			return cb_getHorizontalBytesOfRaster;
		}

		static int n_GetHorizontalBytesOfRaster (IntPtr jnienv, IntPtr native__this)
		{
			var self = Java.Lang.Object.GetObject<EscPosImage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return self.HorizontalBytesOfRaster;
		}

		/// <summary>
		/// Like the other size properties, this makes one Java call per read.
		/// </summary>
		public virtual unsafe int HorizontalBytesOfRaster {
			[Register ("getHorizontalBytesOfRaster", "()I", "GetGetHorizontalBytesOfRasterHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getHorizontalBytesOfRaster.()I", this, null);
			}
		}

		static Delegate GetGetRasterBytesHandler ()
		{
			if (cb_getRasterBytes == null)
				cb_getRasterBytes = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetRasterBytes));
			return cb_getRasterBytes;
		}

		static IntPtr n_GetRasterBytes (IntPtr jnienv, IntPtr native__this)
		{
			var self = Java.Lang.Object.GetObject<EscPosImage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Turns the managed stream wrapper back into a JNI local reference that is handed to
			// the Java caller.
			return JNIEnv.ToLocalJniHandle (self.RasterBytes);
		}

		public virtual unsafe Java.IO.ByteArrayOutputStream RasterBytes {
			[Register ("getRasterBytes", "()Ljava/io/ByteArrayOutputStream;", "GetGetRasterBytesHandler")]
			get {
				// Each read calls Java again. Whether the same stream object comes back each time
				// is decided on the Java side.
				var lref = _members.InstanceMethods.InvokeVirtualObjectMethod ("getRasterBytes.()Ljava/io/ByteArrayOutputStream;", this, null);
				return GetObject<Java.IO.ByteArrayOutputStream> (lref.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGetRasterSizeInBytesHandler ()
		{
			if (cb_getRasterSizeInBytes == null)
				cb_getRasterSizeInBytes = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetRasterSizeInBytes));
			return cb_getRasterSizeInBytes;
		}

		static int n_GetRasterSizeInBytes (IntPtr jnienv, IntPtr native__this)
		{
			var self = Java.Lang.Object.GetObject<EscPosImage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return self.RasterSizeInBytes;
		}

		/// <summary>
		/// Read from Java on each access. This wrapper does not relate it to RasterBytes or the
		/// other sizes.
		/// </summary>
		public virtual unsafe int RasterSizeInBytes {
			[Register ("getRasterSizeInBytes", "()I", "GetGetRasterSizeInBytesHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getRasterSizeInBytes.()I", this, null);
			}
		}

		static Delegate GetGetWidthOfImageInBitsHandler ()
		{
			if (cb_getWidthOfImageInBits == null)
				cb_getWidthOfImageInBits = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetWidthOfImageInBits));
			return cb_getWidthOfImageInBits;
		}

		static int n_GetWidthOfImageInBits (IntPtr jnienv, IntPtr native__this)
		{
			var self = Java.Lang.Object.GetObject<EscPosImage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return self.WidthOfImageInBits;
		}

		public virtual unsafe int WidthOfImageInBits {
			[Register ("getWidthOfImageInBits", "()I", "GetGetWidthOfImageInBitsHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getWidthOfImageInBits.()I", this, null);
			}
		}

		static Delegate GetGetRasterRows_IHandler ()
		{
			if (cb_getRasterRows_I == null)
				cb_getRasterRows_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_GetRasterRows_I));
			return cb_getRasterRows_I;
		}

		/// <summary>
		/// Java calls to getRasterRows arrive here. The managed list result is converted into a
		/// Java list handle for the return value.
		/// </summary>
		static IntPtr n_GetRasterRows_I (IntPtr jnienv, IntPtr native__this, int bitsPerColumn_8_or_24)
		{
			var self = Java.Lang.Object.GetObject<EscPosImage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<Java.IO.ByteArrayOutputStream>.ToLocalJniHandle (self.GetRasterRows (bitsPerColumn_8_or_24));
		}

		[Register ("getRasterRows", "(I)Ljava/util/List;", "GetGetRasterRows_IHandler")]
		public virtual unsafe IList<Java.IO.ByteArrayOutputStream> GetRasterRows (int bitsPerColumn_8_or_24)
		{
			JniArgumentValue* args = stackalloc JniArgumentValue [1];
			// The int is passed through as given. There is no managed check on its value.
			args [0] = new JniArgumentValue (bitsPerColumn_8_or_24);
			var lref = _members.InstanceMethods.InvokeVirtualObjectMethod ("getRasterRows.(I)Ljava/util/List;", this, args);
			// The Java List is wrapped as a JavaList that takes ownership of the returned local
			// reference.
			return global::Android.Runtime.JavaList<Java.IO.ByteArrayOutputStream>.FromJniHandle (lref.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}
