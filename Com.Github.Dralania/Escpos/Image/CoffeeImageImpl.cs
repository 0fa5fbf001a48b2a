/*
 * Wraps the Java class com/github/dralania/escpos/image/CoffeeImageImpl, which implements
 * ICoffeeImage. It gives managed code the image height and width, a per-pixel getRGB and
 * getSubimage. There is no public constructor, so instances wrap Java objects obtained elsewhere,
 * for example a result of GetSubimage. Each member calls its Java method through _members on every
 * use, and each n_ handler lets Java calls reach a managed override of the same member.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Github.Dralania.Escpos.Image {
	[Register ("com/github/dralania/escpos/image/CoffeeImageImpl", DoNotGenerateAcw = true)]
	public class CoffeeImageImpl : Java.Lang.Object, ICoffeeImage {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/github/dralania/escpos/image/CoffeeImageImpl", typeof (CoffeeImageImpl));

		/// <summary>
		/// These are filled lazily by the Get...Handler methods and reused once set, one delegate
		/// per member that Java can call back into.
		/// </summary>
		static Delegate cb_getHeight;
		static Delegate cb_getWidth;
		static Delegate cb_getRGB_II;
		static Delegate cb_getSubimage_IIII;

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
		/// This is the only constructor shown. It wraps an existing Java reference, with ownership
		/// decided by the transfer value.
		/// </summary>
		protected CoffeeImageImpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static Delegate GetGetHeightHandler ()
		{
			if (cb_getHeight == null)
				cb_getHeight = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetHeight));
			return cb_getHeight;
		}

		static int n_GetHeight (IntPtr jnienv, IntPtr native__this)
		{
			var self = Java.Lang.Object.GetObject<CoffeeImageImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return self.Height;
		}

		/// <summary>
		/// Read from Java on every access; nothing is cached on the managed side.
		/// </summary>
		public virtual unsafe int Height {
			[Register ("getHeight", "()I", "GetGetHeightHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getHeight.()I", this, null);
			}
		}

		static Delegate GetGetWidthHandler ()
		{
			if (cb_getWidth == null)
				cb_getWidth = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetWidth));
			return cb_getWidth;
		}

		static int n_GetWidth (IntPtr jnienv, IntPtr native__this)
		{
			var self = Java.Lang.Object.GetObject<CoffeeImageImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return self.Width;
		}

		public virtual unsafe int Width {
			[Register ("getWidth", "()I", "GetGetWidthHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getWidth.()I", this, null);
			}
		}

		static Delegate GetGetRGB_IIHandler ()
		{
			if (cb_getRGB_II == null)
				cb_getRGB_II = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPII_I (n_GetRGB_II));
			return cb_getRGB_II;
		}

		/// <summary>
		/// Java-side getRGB calls reach the managed GetRGB through this method, so a subclass can
		/// override pixel reads.
		/// </summary>
		static int n_GetRGB_II (IntPtr jnienv, IntPtr native__this, int x, int y)
		{
			var self = Java.Lang.Object.GetObject<CoffeeImageImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return self.GetRGB (x, y);
		}

		/// <summary>
		/// Returns the int produced by the Java getRGB for pixel (x, y). How the channels are
		/// packed into that int is decided in Java.
		/// </summary>
		[Register ("getRGB", "(II)I", "GetGetRGB_IIHandler")]
		public virtual unsafe int GetRGB (int x, int y)
		{
			JniArgumentValue* args = stackalloc JniArgumentValue [2];
			args [0] = new JniArgumentValue (x);
			args [1] = new JniArgumentValue (y);
			return _members.InstanceMethods.InvokeVirtualInt32Method ("getRGB.(II)I", this, args);
		}

		static Delegate GetGetSubimage_IIIIHandler ()
		{
			if (cb_getSubimage_IIII == null)
				cb_getSubimage_IIII = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPIIII_L (n_GetSubimage_IIII));
			return cb_getSubimage_IIII;
		}

		static IntPtr n_GetSubimage_IIII (IntPtr jnienv, IntPtr native__this, int x, int y, int w, int h)
		{
			var self = Java.Lang.Object.GetObject<CoffeeImageImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Because of the cast to IJavaObject, an override of GetSubimage must return a
			// Java-backed object. A non-null purely managed ICoffeeImage would throw
			// InvalidCastException here.
			return JNIEnv.ToLocalJniHandle ((IJavaObject) self.GetSubimage (x, y, w, h));
		}

		[Register ("getSubimage", "(IIII)Lcom/github/dralania/escpos/image/CoffeeImage;", "GetGetSubimage_IIIIHandler")]
		public virtual unsafe ICoffeeImage GetSubimage (int x, int y, int w, int h)
		{
			// The region arguments go in the order x, y, w, h, matching the (IIII) part of the
			// signature.
			JniArgumentValue* args = stackalloc JniArgumentValue [4];
			args [0] = new JniArgumentValue (x);
			args [1] = new JniArgumentValue (y);
			args [2] = new JniArgumentValue (w);
			args [3] = new JniArgumentValue (h);
			var lref = _members.InstanceMethods.InvokeVirtualObjectMethod ("getSubimage.(IIII)Lcom/github/dralania/escpos/image/CoffeeImage;", this, args);
			// Takes ownership of the returned local reference and exposes it through the
			// ICoffeeImage interface.
			return GetObject<ICoffeeImage> (lref.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}
