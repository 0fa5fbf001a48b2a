/*
 * Wraps a Java object from the com.github.dralania.escpos.image package so C# code can call its
 * getBytes, setJustification and setRasterBitImageMode methods through JNI. Each public method
 * packs its arguments into JniArgumentValue slots and invokes the Java method by its
 * name-and-signature string through the shared _members table, then converts the JNI result back
 * to a managed array or peer object. Each method has a static n_ callback and a lazily cached
 * delegate, which let Java calls reach managed overrides in subclasses. The nested
 * RasterBitImageMode class exposes the Java enum's constants, its int value field, valueOf and
 * values, and InterfaceConsts repeats four integer constants as C# constants.
 */
using Android.Runtime;
using Android.Util;
using Java.Interop;
using System;



namespace Com.Github.Dralania.Escpos.Image
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='RasterBitImageWrapper']"
	[Register ("com/github/dralania/escpos/image/RasterBitImageWrapper", DoNotGenerateAcw=true)]
	public class RasterBitImageWrapper : global::Java.Lang.Object, global::Com.Github.Dralania.Escpos.Image.IEscPosConst, global::Com.Github.Dralania.Escpos.Image.IImageWrapperInterface {

		/// <summary>
		/// Gives the JNI handle of the Java class that _members resolved. Every static and instance
		/// lookup in this wrapper is made against that class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// The runtime compares against this class handle when it decides how to dispatch a virtual
		/// call. If the instance is a managed subclass, the Java implementation is called
		/// non-virtually, so a managed override that calls base does not loop back into itself.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Supplies the managed type used as the dispatch threshold. When the runtime type differs
		/// from this, calls through _members use non-virtual dispatch to the Java method.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java instance that already exists. The transfer argument
		/// decides whether this wrapper takes over the given JNI reference or leaves it with the
		/// caller.
		/// </summary>
		protected RasterBitImageWrapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='RasterBitImageWrapper']/constructor[@name='RasterBitImageWrapper' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe RasterBitImageWrapper () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the Java object already exists, for example when Java created
			// it and is activating its managed peer. In that case no second Java instance may be
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Allocates the Java object for the actual runtime type, so a managed subclass
				// gets its own Java counterpart class rather than the base one.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				// Binds the new local reference to this wrapper. TransferLocalRef lets the wrapper
				// take ownership and release the local ref once it holds its own reference.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java no-argument constructor on the allocated object. This must come
				// after SetHandle, because the constructor may call back into this managed
				// instance.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed getBytes callback. It is built on first request
		/// and reused after that.
		/// </summary>
		static Delegate cb_getBytes_Lcom_github_dralania_escpos_image_EscPosImage_;
		static Delegate GetGetBytes_Lcom_github_dralania_escpos_image_EscPosImage_Handler ()
		{
			// The handler name in GetBytes' Register attribute points here. The delegate is
			// created only when a managed override has to be registered with Java.
			if (cb_getBytes_Lcom_github_dralania_escpos_image_EscPosImage_ == null)
				cb_getBytes_Lcom_github_dralania_escpos_image_EscPosImage_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_GetBytes_Lcom_github_dralania_escpos_image_EscPosImage_));
			return cb_getBytes_Lcom_github_dralania_escpos_image_EscPosImage_;
		}

		/// <summary>
		/// Entry point when Java calls getBytes on an object whose managed peer overrides GetBytes.
		/// It receives raw JNI handles and returns a JNI array handle.
		/// </summary>
		static IntPtr n_GetBytes_Lcom_github_dralania_escpos_image_EscPosImage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_image)
		{
			// DoNotTransfer because both handles belong to the Java caller. The wrapper lookups
			// must not release them.
			var __this = global::Java.Lang.Object.GetObject<Com.Github.Dralania.Escpos.Image.RasterBitImageWrapper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var image = global::Java.Lang.Object.GetObject<Com.Github.Dralania.Escpos.Image.EscPosImage> (native_image, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.GetBytes (image);
			// Copies the managed result into a new Java byte[] and returns its local reference,
			// which the Java caller receives as the method result.
			return JNIEnv.NewArray (__ret);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='RasterBitImageWrapper']/method[@name='getBytes' and count(parameter)=1 and parameter[1][@type='com.github.dralania.escpos.image.EscPosImage']]"
		[Register ("getBytes", "(Lcom/github/dralania/escpos/image/EscPosImage;)[B", "GetGetBytes_Lcom_github_dralania_escpos_image_EscPosImage_Handler")]
		public unsafe virtual byte[] GetBytes (global::Com.Github.Dralania.Escpos.Image.EscPosImage image)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null image is passed to Java as a null reference (IntPtr.Zero), so any null
				// handling is left to the Java method.
				__args [0] = new JniArgumentValue ((image == null) ? IntPtr.Zero : ((global::Java.Lang.Object) image).Handle);
				// Calls the Java method through the exact JNI signature. A mismatch between this
				// string and the Java class would make the method lookup fail at runtime.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getBytes.(Lcom/github/dralania/escpos/image/EscPosImage;)[B", this, __args);
				// Copies the returned Java byte[] into a new managed array and releases the local
				// reference. A Java null result gives a null array here.
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				// Keeps the image wrapper alive until the JNI call is done. Without it, the
				// wrapper could be collected mid-call and its handle released while Java still
				// uses it.
				GC.KeepAlive (image);
			}
		}

		/// <summary>
		/// Cached callback delegate for setJustification, created lazily on the same pattern as the
		/// getBytes one.
		/// </summary>
		static Delegate cb_setJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_;
		static Delegate GetSetJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_Handler ()
		{
			if (cb_setJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_ == null)
				cb_setJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_SetJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_));
			return cb_setJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_;
		}

		/// <summary>
		/// Java-to-managed bridge for setJustification overrides. The argument is wrapped as the
		/// managed justification type without taking ownership of its reference.
		/// </summary>
		static IntPtr n_SetJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_ (IntPtr jnienv, IntPtr native__this, IntPtr native_justification)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Github.Dralania.Escpos.Image.RasterBitImageWrapper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var justification = global::Java.Lang.Object.GetObject<Com.Github.Dralania.Escpos.EscPosConstJustification> (native_justification, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.SetJustification (justification);
			// Returns a local JNI reference to the object the managed override returned. A null
			// result reaches Java as null.
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='RasterBitImageWrapper']/method[@name='setJustification' and count(parameter)=1 and parameter[1][@type='com.github.dralania.escpos.EscPosConst.Justification']]"
		[Register ("setJustification", "(Lcom/github/dralania/escpos/EscPosConst$Justification;)Lcom/github/dralania/escpos/image/RasterBitImageWrapper;", "GetSetJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_Handler")]
		public unsafe virtual global::Com.Github.Dralania.Escpos.Image.RasterBitImageWrapper SetJustification (global::Com.Github.Dralania.Escpos.EscPosConstJustification justification)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null justification reaches Java as a null reference.
				__args [0] = new JniArgumentValue ((justification == null) ? IntPtr.Zero : ((global::Java.Lang.Object) justification).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setJustification.(Lcom/github/dralania/escpos/EscPosConst$Justification;)Lcom/github/dralania/escpos/image/RasterBitImageWrapper;", this, __args);
				// Java returns a RasterBitImageWrapper, which allows chained calls. The returned
				// local reference is handed to the managed wrapper, which then owns it.
				return global::Java.Lang.Object.GetObject<Com.Github.Dralania.Escpos.Image.RasterBitImageWrapper> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (justification);
			}
		}

		/// <summary>
		/// Lazily created callback delegate for setRasterBitImageMode overrides.
		/// </summary>
		static Delegate cb_setRasterBitImageMode_Lcom_github_dralania_escpos_image_RasterBitImageWrapper_RasterBitImageMode_;
		static Delegate GetSetRasterBitImageMode_Lcom_github_dralania_escpos_image_RasterBitImageWrapper_RasterBitImageMode_Handler ()
		{
			if (cb_setRasterBitImageMode_Lcom_github_dralania_escpos_image_RasterBitImageWrapper_RasterBitImageMode_ == null)
				cb_setRasterBitImageMode_Lcom_github_dralania_escpos_image_RasterBitImageWrapper_RasterBitImageMode_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_SetRasterBitImageMode_Lcom_github_dralania_escpos_image_RasterBitImageWrapper_RasterBitImageMode_));
			return cb_setRasterBitImageMode_Lcom_github_dralania_escpos_image_RasterBitImageWrapper_RasterBitImageMode_;
		}

		static IntPtr n_SetRasterBitImageMode_Lcom_github_dralania_escpos_image_RasterBitImageWrapper_RasterBitImageMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_rasterBitImageMode)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Github.Dralania.Escpos.Image.RasterBitImageWrapper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Resolves the enum argument to its managed RasterBitImageMode wrapper, leaving the
			// reference owned by Java.
			var rasterBitImageMode = global::Java.Lang.Object.GetObject<Com.Github.Dralania.Escpos.Image.RasterBitImageWrapper.RasterBitImageMode> (native_rasterBitImageMode, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.SetRasterBitImageMode (rasterBitImageMode);
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='RasterBitImageWrapper']/method[@name='setRasterBitImageMode' and count(parameter)=1 and parameter[1][@type='com.github.dralania.escpos.image.RasterBitImageWrapper.RasterBitImageMode']]"
		[Register ("setRasterBitImageMode", "(Lcom/github/dralania/escpos/image/RasterBitImageWrapper$RasterBitImageMode;)Lcom/github/dralania/escpos/image/RasterBitImageWrapper;", "GetSetRasterBitImageMode_Lcom_github_dralania_escpos_image_RasterBitImageWrapper_RasterBitImageMode_Handler")]
		public unsafe virtual global::Com.Github.Dralania.Escpos.Image.RasterBitImageWrapper SetRasterBitImageMode (global::Com.Github.Dralania.Escpos.Image.RasterBitImageWrapper.RasterBitImageMode rasterBitImageMode)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((rasterBitImageMode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) rasterBitImageMode).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setRasterBitImageMode.(Lcom/github/dralania/escpos/image/RasterBitImageWrapper$RasterBitImageMode;)Lcom/github/dralania/escpos/image/RasterBitImageWrapper;", this, __args);
				// Wraps the Java return value, expected to be a RasterBitImageWrapper, for chained
				// calls, and takes over its local reference.
				return global::Java.Lang.Object.GetObject<Com.Github.Dralania.Escpos.Image.RasterBitImageWrapper> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (rasterBitImageMode);
			}
		}

		/// <summary>
		/// Binds this wrapper to the Java class by its JNI name. All method strings above are
		/// resolved against this class, so the name must match the Java class exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/github/dralania/escpos/image/RasterBitImageWrapper", typeof (RasterBitImageWrapper));

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Managed view of the nested Java enum RasterBitImageMode. Its instances come only from
		/// Java, through the static properties, ValueOf, Values or the internal handle constructor.
		/// </summary>
		[Register ("com/github/dralania/escpos/image/RasterBitImageWrapper$RasterBitImageMode", DoNotGenerateAcw=true)]
		public sealed class RasterBitImageMode : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='RasterBitImageWrapper.RasterBitImageMode']/field[@name='DoubleHeight']"
			[Register ("DoubleHeight")]
			public static global::Com.Github.Dralania.Escpos.Image.RasterBitImageWrapper.RasterBitImageMode DoubleHeight {
				get {
					// Each read fetches the Java static field again and wraps the returned local
					// reference. Whether two reads return the same managed object is left to the
					// runtime's peer lookup.
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.RasterBitImageWrapper.RasterBitImageMode> (_members.StaticFields.GetObjectValue ("DoubleHeight.Lcom/github/dralania/escpos/image/RasterBitImageWrapper$RasterBitImageMode;").Handle, JniHandleOwnership.TransferLocalRef);
				} 
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='RasterBitImageWrapper.RasterBitImageMode']/field[@name='DoubleWidth']"
			[Register ("DoubleWidth")]
			public static global::Com.Github.Dralania.Escpos.Image.RasterBitImageWrapper.RasterBitImageMode DoubleWidth {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.RasterBitImageWrapper.RasterBitImageMode> (_members.StaticFields.GetObjectValue ("DoubleWidth.Lcom/github/dralania/escpos/image/RasterBitImageWrapper$RasterBitImageMode;").Handle, JniHandleOwnership.TransferLocalRef);
				} 
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='RasterBitImageWrapper.RasterBitImageMode']/field[@name='Normal_Default']"
			[Register ("Normal_Default")]
			public static global::Com.Github.Dralania.Escpos.Image.RasterBitImageWrapper.RasterBitImageMode NormalDefault {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.RasterBitImageWrapper.RasterBitImageMode> (_members.StaticFields.GetObjectValue ("Normal_Default.Lcom/github/dralania/escpos/image/RasterBitImageWrapper$RasterBitImageMode;").Handle, JniHandleOwnership.TransferLocalRef);
				} 
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='RasterBitImageWrapper.RasterBitImageMode']/field[@name='Quadruple']"
			[Register ("Quadruple")]
			public static global::Com.Github.Dralania.Escpos.Image.RasterBitImageWrapper.RasterBitImageMode Quadruple {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.RasterBitImageWrapper.RasterBitImageMode> (_members.StaticFields.GetObjectValue ("Quadruple.Lcom/github/dralania/escpos/image/RasterBitImageWrapper$RasterBitImageMode;").Handle, JniHandleOwnership.TransferLocalRef);
				} 
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='RasterBitImageWrapper.RasterBitImageMode']/field[@name='value']"
			[Register ("value")]
			public int Value {
				get {
					// Reads the enum instance's Java int field named value on every access.
					// Nothing is cached on the managed side.
					int __v = _members.InstanceFields.GetInt32Value ("value.I", this);
					return __v;
				}
				set {
					try {
						// Writes the Java field directly, so the new value is visible to Java code
						// that reads this constant afterwards.
						_members.InstanceFields.SetValue ("value.I", this, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// JNI handle of the nested enum's Java class, taken from this class's own _members and
			/// not from the outer class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so outside code cannot build enum wrappers from arbitrary handles. The
			/// runtime uses it to wrap references returned from Java.
			/// </summary>
			internal RasterBitImageMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='RasterBitImageWrapper.RasterBitImageMode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/github/dralania/escpos/image/RasterBitImageWrapper$RasterBitImageMode;", "")]
			public static unsafe global::Com.Github.Dralania.Escpos.Image.RasterBitImageWrapper.RasterBitImageMode ValueOf (string name)
			{
				// Creates a Java string as a local reference, which the finally block below
				// deletes.
				var native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Calls the Java enum's static valueOf. Under Java enum rules, a name that
					// matches no constant makes the Java side throw.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/github/dralania/escpos/image/RasterBitImageWrapper$RasterBitImageMode;", __args);
					return global::Java.Lang.Object.GetObject<Com.Github.Dralania.Escpos.Image.RasterBitImageWrapper.RasterBitImageMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Deletes the temporary Java string even if valueOf throws, so the local
					// reference does not leak into the JNI local frame.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='RasterBitImageWrapper.RasterBitImageMode']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/github/dralania/escpos/image/RasterBitImageWrapper$RasterBitImageMode;", "")]
			public static unsafe global::Com.Github.Dralania.Escpos.Image.RasterBitImageWrapper.RasterBitImageMode[] Values ()
			{
				try {
					// Calls the Java static values(), which under Java enum rules returns a new
					// array of the constants in declaration order.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/github/dralania/escpos/image/RasterBitImageWrapper$RasterBitImageMode;", null);
					// Converts the Java object array into a managed array, wrapping each element,
					// and releases the array's local reference.
					return (global::Com.Github.Dralania.Escpos.Image.RasterBitImageWrapper.RasterBitImageMode[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Github.Dralania.Escpos.Image.RasterBitImageWrapper.RasterBitImageMode));
				} finally {
				}
			}

			/// <summary>
			/// Peer table for the nested enum. The name uses Java's $ separator for nested classes,
			/// which the field and method strings above rely on.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/github/dralania/escpos/image/RasterBitImageWrapper$RasterBitImageMode", typeof (RasterBitImageMode));

		}
		/// <summary>
		/// Holds C# copies of integer constants tied to the IEscPosConst contract that the outer
		/// class implements. Because they are const, callers compile the values in and never query
		/// Java for them.
		/// </summary>
		public static class InterfaceConsts {
			/// <summary>
			/// 27, 29, 10 and 0 match the ASCII codes of the control characters these constants are
			/// named after.
			/// </summary>
			[Register ("ESC")]
			public const int Esc = 27;
			[Register ("GS")]
			public const int Gs = 29;
			[Register ("LF")]
			public const int Lf = 10;
			[Register ("NUL")]
			public const int Nul = 0;
		}
	}
}
