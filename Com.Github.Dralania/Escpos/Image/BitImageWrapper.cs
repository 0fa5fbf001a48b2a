/*
 * Exposes a Java class from the com.github.dralania.escpos.image package to .NET code through JNI.
 * Each managed member forwards to the Java method or field with the matching name and signature,
 * and finds it through the shared _members table. Each virtual method also has a cached delegate,
 * a handler method and a static native callback, so Java can reach a managed override. GetBytes
 * passes an EscPosImage handle to Java and copies the returned Java byte array into a managed
 * byte[]. SetJustification and SetMode pass one argument and wrap the returned BitImageWrapper.
 * The nested BitImageMode mirrors a Java enum, reading its int fields and four static constants
 * through JNI.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Github.Dralania.Escpos.Image {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='BitImageWrapper']"
	[global::Android.Runtime.Register ("com/github/dralania/escpos/image/BitImageWrapper", DoNotGenerateAcw=true)]
	public class BitImageWrapper : global::Java.Lang.Object, global::Com.Github.Dralania.Escpos.IEscPosConst, global::Com.Github.Dralania.Escpos.Image.IImageWrapperInterface {
		/// <summary>
		/// JNI class handle for the Java type, taken from the peer-member table; ThresholdClass
		/// hands it to the base runtime so it knows which Java class this wrapper is bound to.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
		/// <summary>
		/// One lookup table for every JNI method and field ID this class uses, keyed by the Java
		/// name plus signature strings below; the Java type name here must name the same class as
		/// the Register attribute on the type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/github/dralania/escpos/image/BitImageWrapper", typeof (global::Com.Github.Dralania.Escpos.Image.BitImageWrapper));
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer says whether
		/// this wrapper takes over the JNI reference or leaves it with the caller.
		/// </summary>
		protected BitImageWrapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='BitImageWrapper']/constructor[@name='BitImageWrapper' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BitImageWrapper () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java instance is already attached to this object, returning here avoids
			// creating a second one.
			if (Handle != IntPtr.Zero)
				return;

			try {

				// Starts creating the Java object through its no-argument constructor; GetType()
				// is passed so a managed subclass is created as its own registered Java type
				// rather than as this base class.
				var __id = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// Adopts the local reference produced above as this object's handle;
				// TransferLocalRef means the runtime, not this code, releases that local
				// reference.
				SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor on the started instance; it must come after SetHandle
				// because it works on this object's handle.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='BitImageWrapper']/method[@name='getBytes' and count(parameter)=1 and parameter[1][@type='com.github.dralania.escpos.image.EscPosImage']]"
		[Register ("getBytes", "(Lcom/github/dralania/escpos/image/EscPosImage;)[B", "GetGetBytes_Lcom_github_dralania_escpos_image_EscPosImage_Handler")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Lint", "G0001:XA Native Method", Justification = "Naming.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Lint", "G0004:Loop attaches a local JNI ref", Justification = "Unsure how to detect this.")]
		public virtual unsafe byte[] GetBytes (global::Com.Github.Dralania.Escpos.Image.EscPosImage image)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null image is sent to Java as a null reference (IntPtr.Zero); the managed side
				// does no check of its own.
				__args [0] = new JniArgumentValue ((image == null) ? IntPtr.Zero : ((global::Java.Lang.Object) image).Handle);
				// The signature string must match the Java method character for character, since
				// it is the key for looking up and caching the method ID.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getBytes.(Lcom/github/dralania/escpos/image/EscPosImage;)[B", this, __args);
				// Copies the returned Java byte array into a new managed byte[] and takes over the
				// local reference so it is released after the copy.
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				// Keeps the managed image alive until the JNI call ends, because only its raw
				// handle was passed and the collector could otherwise finalize it during the call.
				GC.KeepAlive (image);
			}
		}

		/// <summary>
		/// Cached delegate for Java-to-managed calls of getBytes; built on first request and reused
		/// afterwards.
		/// </summary>
		static Delegate cb_getBytes_Lcom_github_dralania_escpos_image_EscPosImage_;
		#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on GetBytes; the runtime calls it when it binds a
		/// managed subclass, so that Java calls to getBytes reach the managed override.
		/// </summary>
		static Delegate GetGetBytes_Lcom_github_dralania_escpos_image_EscPosImage_Handler ()
		{
			// Builds the delegate lazily; JNINativeWrapper.CreateDelegate wraps n_GetBytes so it
			// can be called from the JNI side.
			if (cb_getBytes_Lcom_github_dralania_escpos_image_EscPosImage_ == null)
				cb_getBytes_Lcom_github_dralania_escpos_image_EscPosImage_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetBytes_Lcom_github_dralania_escpos_image_EscPosImage_);
			return cb_getBytes_Lcom_github_dralania_escpos_image_EscPosImage_;
		}

		/// <summary>
		/// Entry point Java calls. It looks up the managed peers of the Java this and of the image
		/// without taking ownership of either reference, runs the managed GetBytes (possibly
		/// overridden), and returns the result as a new Java array.
		/// </summary>
		static IntPtr n_GetBytes_Lcom_github_dralania_escpos_image_EscPosImage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_image)
		{
			global::Com.Github.Dralania.Escpos.Image.BitImageWrapper __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.BitImageWrapper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Github.Dralania.Escpos.Image.EscPosImage image = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.EscPosImage> (native_image, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.NewArray copies the managed byte[] into a new Java byte array, and its local
			// reference goes back to Java as the return value.
			IntPtr __ret = JNIEnv.NewArray (__this.GetBytes (image));
			return __ret;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='BitImageWrapper']/method[@name='setJustification' and count(parameter)=1 and parameter[1][@type='com.github.dralania.escpos.EscPosConst.Justification']]"
		[Register ("setJustification", "(Lcom/github/dralania/escpos/EscPosConst$Justification;)Lcom/github/dralania/escpos/image/BitImageWrapper;", "GetSetJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_Handler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.Image.BitImageWrapper SetJustification (global::Com.Github.Dralania.Escpos.EscPosConstJustification justification)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null justification is passed to Java as a null reference.
				__args [0] = new JniArgumentValue ((justification == null) ? IntPtr.Zero : ((global::Java.Lang.Object) justification).Handle);
				// Calls the Java setJustification, whose declared return type is BitImageWrapper.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setJustification.(Lcom/github/dralania/escpos/EscPosConst$Justification;)Lcom/github/dralania/escpos/image/BitImageWrapper;", this, __args);
				// Wraps the returned Java object. An existing managed peer for that object is
				// reused if one is registered, and the local reference is taken over.
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.BitImageWrapper> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps justification alive until the call returns, because only its handle
				// crossed into Java.
				GC.KeepAlive (justification);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to setJustification, filled on first use by the handler
		/// below.
		/// </summary>
		static Delegate cb_setJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_;
		#pragma warning disable 0169
		/// <summary>
		/// Handler named in the Register attribute of SetJustification; it returns the same
		/// delegate on every call after the first.
		/// </summary>
		static Delegate GetSetJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_Handler ()
		{
			if (cb_setJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_ == null)
				cb_setJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_);
			return cb_setJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_;
		}

		/// <summary>
		/// Java-side entry for setJustification. It resolves the peers without taking ownership,
		/// calls the managed method, and ToLocalJniHandle returns a fresh local reference to the
		/// result for Java.
		/// </summary>
		static IntPtr n_SetJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_ (IntPtr jnienv, IntPtr native__this, IntPtr native_justification)
		{
			global::Com.Github.Dralania.Escpos.Image.BitImageWrapper __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.BitImageWrapper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Github.Dralania.Escpos.EscPosConstJustification justification = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPosConstJustification> (native_justification, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetJustification (justification));
			return __ret;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='BitImageWrapper']/method[@name='setMode' and count(parameter)=1 and parameter[1][@type='com.github.dralania.escpos.image.BitImageWrapper$BitImageMode']]"
		[Register ("setMode", "(Lcom/github/dralania/escpos/image/BitImageWrapper$BitImageMode;)Lcom/github/dralania/escpos/image/BitImageWrapper;", "GetSetMode_Lcom_github_dralania_escpos_image_BitImageWrapper_BitImageMode_Handler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.Image.BitImageWrapper SetMode (global::Com.Github.Dralania.Escpos.Image.BitImageWrapper.BitImageMode mode)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null mode becomes a null Java reference; the value is passed as the enum
				// object's handle, not as its int Value.
				__args [0] = new JniArgumentValue ((mode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) mode).Handle);
				// Calls the Java setMode with the BitImageMode enum signature; the nested class is
				// written with a $ in the JNI signature.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setMode.(Lcom/github/dralania/escpos/image/BitImageWrapper$BitImageMode;)Lcom/github/dralania/escpos/image/BitImageWrapper;", this, __args);
				// The returned Java BitImageWrapper is wrapped as a managed peer, and its local
				// reference is taken over.
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.BitImageWrapper> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps mode alive until the JNI call has finished.
				GC.KeepAlive (mode);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to setMode.
		/// </summary>
		static Delegate cb_setMode_Lcom_github_dralania_escpos_image_BitImageWrapper_BitImageMode_;
		#pragma warning disable 0169
		/// <summary>
		/// Handler named in the Register attribute of SetMode; it creates the delegate once.
		/// </summary>
		static Delegate GetSetMode_Lcom_github_dralania_escpos_image_BitImageWrapper_BitImageMode_Handler ()
		{
			if (cb_setMode_Lcom_github_dralania_escpos_image_BitImageWrapper_BitImageMode_ == null)
				cb_setMode_Lcom_github_dralania_escpos_image_BitImageWrapper_BitImageMode_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetMode_Lcom_github_dralania_escpos_image_BitImageWrapper_BitImageMode_);
			return cb_setMode_Lcom_github_dralania_escpos_image_BitImageWrapper_BitImageMode_;
		}

		/// <summary>
		/// Java-side entry for setMode. It follows the same path as SetJustification: peer lookup,
		/// managed call, then a new local reference to the result.
		/// </summary>
		static IntPtr n_SetMode_Lcom_github_dralania_escpos_image_BitImageWrapper_BitImageMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_mode)
		{
			global::Com.Github.Dralania.Escpos.Image.BitImageWrapper __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.BitImageWrapper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Github.Dralania.Escpos.Image.BitImageWrapper.BitImageMode mode = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.BitImageWrapper.BitImageMode> (native_mode, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetMode (mode));
			return __ret;
		}
		#pragma warning restore 0169
		// Metadata.xml XPath class reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='BitImageWrapper.BitImageMode']"
		[global::Android.Runtime.Register ("com/github/dralania/escpos/image/BitImageWrapper$BitImageMode", DoNotGenerateAcw=true)]
		public sealed class BitImageMode : global::Java.Lang.Enum {
			/// <summary>
			/// JNI handle for the Java enum class BitImageWrapper$BitImageMode; ThresholdClass
			/// below returns it.
			/// </summary>
			internal static IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}
			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='BitImageWrapper.BitImageMode']/field[@name='bitsForVerticalData']"
			[Register ("bitsForVerticalData")]
			public int BitsForVerticalData {
				// Reads the Java int field bitsForVerticalData through JNI on every access; the
				// managed side caches no copy.
				get {
					const string __id = "bitsForVerticalData.I";
					int __v = _members.InstanceFields.GetInt32Value (__id, this);
					return __v;
				}
				// Writes straight into the Java object's field. Java enum constants are single
				// shared instances, so a change is seen by every user of that constant.
				set {
					const string __id = "bitsForVerticalData.I";
					try {
						_members.InstanceFields.SetValue (__id, this, value);
					} finally {
					}
				}
			}
			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='BitImageWrapper.BitImageMode']/field[@name='value']"
			[Register ("value")]
			public int Value {
				// Reads the Java int field value on every access; it is separate from the enum's
				// ordinal.
				get {
					const string __id = "value.I";
					int __v = _members.InstanceFields.GetInt32Value (__id, this);
					return __v;
				}
				// Writes the Java field value directly; as with BitsForVerticalData, this changes
				// the shared enum constant.
				set {
					const string __id = "value.I";
					try {
						_members.InstanceFields.SetValue (__id, this, value);
					} finally {
					}
				}
			}
			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='BitImageWrapper.BitImageMode']/field[@name='_24DotDoubleDensity_Default']"
			[Register ("_24DotDoubleDensity_Default")]
			public static global::Com.Github.Dralania.Escpos.Image.BitImageWrapper.BitImageMode _24DotDoubleDensityDefault {
				// Fetches the Java static enum constant on each access and wraps it; GetObject
				// reuses an existing managed peer when there is one.
				get {
					const string __id = "_24DotDoubleDensity_Default.Lcom/github/dralania/escpos/image/BitImageWrapper$BitImageMode;";
		            var __rm = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.BitImageWrapper.BitImageMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='BitImageWrapper.BitImageMode']/field[@name='_24DotSingleDensity']"
			[Register ("_24DotSingleDensity")]
			public static global::Com.Github.Dralania.Escpos.Image.BitImageWrapper.BitImageMode _24DotSingleDensity {
				// Same lookup as above for the _24DotSingleDensity constant.
				get {
					const string __id = "_24DotSingleDensity.Lcom/github/dralania/escpos/image/BitImageWrapper$BitImageMode;";
		            var __rm = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.BitImageWrapper.BitImageMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='BitImageWrapper.BitImageMode']/field[@name='_8DotDoubleDensity']"
			[Register ("_8DotDoubleDensity")]
			public static global::Com.Github.Dralania.Escpos.Image.BitImageWrapper.BitImageMode _8DotDoubleDensity {
				// Same lookup for the _8DotDoubleDensity constant.
				get {
					const string __id = "_8DotDoubleDensity.Lcom/github/dralania/escpos/image/BitImageWrapper$BitImageMode;";
		            var __rm = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.BitImageWrapper.BitImageMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='BitImageWrapper.BitImageMode']/field[@name='_8DotSingleDensity']"
			[Register ("_8DotSingleDensity")]
			public static global::Com.Github.Dralania.Escpos.Image.BitImageWrapper.BitImageMode _8DotSingleDensity {
				// Same lookup for the _8DotSingleDensity constant.
				get {
					const string __id = "_8DotSingleDensity.Lcom/github/dralania/escpos/image/BitImageWrapper$BitImageMode;";
		            var __rm = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.BitImageWrapper.BitImageMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}
			/// <summary>
			/// Separate peer-member table for the nested enum, because JNI field and method IDs
			/// belong to a single Java class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/github/dralania/escpos/image/BitImageWrapper$BitImageMode", typeof (global::Com.Github.Dralania.Escpos.Image.BitImageWrapper.BitImageMode));
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}
			/// <summary>
			/// Internal because enum instances come only from Java, through the static properties,
			/// ValueOf or Values.
			/// </summary>
			internal BitImageMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='BitImageWrapper.BitImageMode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/github/dralania/escpos/image/BitImageWrapper$BitImageMode;", "")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Lint", "G0001:XA Native Method", Justification = "Naming.")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Lint", "G0004:Loop attaches a local JNI ref", Justification = "Unsure how to detect this.")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Lint", "G0003:Return new local JNI reference", Justification = "Unsure how to detect this.")]
			public static unsafe global::Com.Github.Dralania.Escpos.Image.BitImageWrapper.BitImageMode ValueOf (string name)
			{
				// Converts the managed name to a Java string; finally deletes its local reference
				// whether or not valueOf succeeds.
				var native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Static call to Java valueOf, which matches the exact Java constant name, for
					// example "_8DotSingleDensity". An unknown name makes the Java method throw,
					// and that surfaces here as an exception.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/github/dralania/escpos/image/BitImageWrapper$BitImageMode;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.BitImageWrapper.BitImageMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the Java string created above so local references don't build up.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='BitImageWrapper.BitImageMode']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/github/dralania/escpos/image/BitImageWrapper$BitImageMode;", "")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Lint", "G0001:XA Native Method", Justification = "Naming.")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Lint", "G0004:Loop attaches a local JNI ref", Justification = "Unsure how to detect this.")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Lint", "G0002:JNI Global References", Justification = "Unknown why this is happening.")]
			public static unsafe global::Com.Github.Dralania.Escpos.Image.BitImageWrapper.BitImageMode[] Values ()
			{
				try {
					// Java values() returns a new array of all constants in declaration order;
					// GetArray copies it into a managed array of peers and takes over the array's
					// local reference.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/github/dralania/escpos/image/BitImageWrapper$BitImageMode;", null);
					return (global::Com.Github.Dralania.Escpos.Image.BitImageWrapper.BitImageMode[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Github.Dralania.Escpos.Image.BitImageWrapper.BitImageMode));
				} finally {
				}
			}

		}
		// Metadata.xml XPath class reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='BitImageWrapper.InterfaceConsts']"
		public static class InterfaceConsts {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='BitImageWrapper.InterfaceConsts']/field[@name='ESC']"
			[Register ("ESC")]
			public const int Esc = (int) 27;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='BitImageWrapper.InterfaceConsts']/field[@name='GS']"
			[Register ("GS")]
			public const int Gs = (int) 29;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='BitImageWrapper.InterfaceConsts']/field[@name='LF']"
			[Register ("LF")]
			public const int Lf = (int) 10;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='BitImageWrapper.InterfaceConsts']/field[@name='NUL']"
			[Register ("NUL")]
			public const int Nul = (int) 0;
		}
	}
}
