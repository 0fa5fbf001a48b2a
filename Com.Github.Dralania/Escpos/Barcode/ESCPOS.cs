/*
 * Lets .NET code on Android drive a Java ESC/POS library's QR-code builder through JNI, and
 * declares the Java interfaces for barcode and image wrappers. Each managed method packs its
 * arguments into a JniArgumentValue buffer, calls the Java method by its name-and-signature string
 * through the class's shared _members table, and turns the returned local reference into a managed
 * array or wrapper. The static n_ methods handle the reverse direction: when Java calls one of
 * these methods on a managed subclass, they rebuild the managed peer and arguments from raw
 * handles and call the virtual managed method. The setters return a QRCode so calls can be chained
 * before GetBytes produces the output bytes.
 */
#pragma warning disable 1591

namespace Com.Github.Dralania.Escpos.Barcode {
	using System;
	using Android.Runtime;
	using Java.Interop;

	// Metadata.xml XPath class reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='QRCode']"
	[global::Android.Runtime.Register ("com/github/dralania/escpos/barcode/QRCode", DoNotGenerateAcw=true)]
	public class QRCode : global::Java.Lang.Object, global::Com.Github.Dralania.Escpos.IEscPosConst, global::Com.Github.Dralania.Escpos.Barcode.IBarCodeWrapperInterface {
		/// <summary>
		/// One cached callback delegate per overridable Java method, shared by all instances. Each
		/// stays null until its Get...Handler method first runs, which then stores the delegate and
		/// returns the same one on later calls.
		/// </summary>
		static Delegate? cb_getBytes_Ljava_lang_String_;
		static Delegate? cb_setErrorCorrectionLevel_Lcom_github_dralania_escpos_barcode_QRCode_QRErrorCorrectionLevel_;
		static Delegate? cb_setJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_;
		static Delegate? cb_setModel_Lcom_github_dralania_escpos_barcode_QRCode_QRModel_;
		static Delegate? cb_setSize_I;

		/// <summary>
		/// JNI class handle for the Java QRCode class, taken from the shared _members table so
		/// every reader gets the same reference.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points the Java.Lang.Object base class at this class's member table, so base-class field
		/// and method lookups resolve against the Java QRCode class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Gives the base class the same Java class handle that class_ref returns, so both always
		/// name the same class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type recorded in _members, which is QRCode itself, not the runtime type of a
		/// subclass instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists; transfer says whether
		/// this wrapper takes ownership of that reference or only borrows it.
		/// </summary>
		protected QRCode (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='QRCode']/constructor[@name='QRCode' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe QRCode () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java instance is already bound to this wrapper, so a
			// second Java object is not created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// "()V" selects the Java no-argument constructor. GetType() is passed instead of
				// typeof(QRCode) so a managed subclass is created as its own Java type. SetHandle
				// takes over the returned local reference before FinishCreateInstance runs, so the
				// wrapper already owns its handle when construction completes.
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Returns the delegate that the runtime binds as the native implementation of getBytes.
		/// The runtime finds it by the method name given as the third argument of the Register
		/// attribute on GetBytes, so renaming either one breaks that link.
		/// </summary>
		static Delegate GetGetBytes_Ljava_lang_String_Handler ()
		{
			if (cb_getBytes_Ljava_lang_String_ == null)
				cb_getBytes_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetBytes_Ljava_lang_String_);
			return cb_getBytes_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point for Java calls to getBytes. It looks up the managed peer for native__this
		/// without taking ownership, converts the Java string argument, and calls the virtual
		/// GetBytes so a managed override takes effect. The result goes back to Java as a new array
		/// reference.
		/// </summary>
		static IntPtr n_GetBytes_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_data)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.QRCode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? data = global::Android.Runtime.JNIEnv.GetString (native_data, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = global::Android.Runtime.JNIEnv.NewArray (__this.GetBytes (data));
			return __ret;
		}

#pragma warning disable 0169
		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='QRCode']/method[@name='getBytes' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getBytes", "(Ljava/lang/String;)[B", "GetGetBytes_Ljava_lang_String_Handler")]
		public virtual unsafe byte[]? GetBytes (string? data)
		{
			// The Java string is created outside the try block, so the finally block only deletes
			// a reference that actually exists. It is deleted even when the call throws.
			IntPtr native_data = global::Android.Runtime.JNIEnv.NewString (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_data);
				// The id string is the method name, a dot, and the JNI signature. For example,
				// "getBytes.(Ljava/lang/String;)[B" means one String argument and a byte[] result.
				// It must match the Java method exactly, or the lookup fails at run time.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getBytes.(Ljava/lang/String;)[B", this, __args);
				// TransferLocalRef hands the returned local reference to GetArray, which converts
				// it to a managed byte[] and is responsible for releasing it.
				return (byte[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_data);
			}
		}
#pragma warning restore 0169

		/// <summary>
		/// Same lazy caching as the getBytes handler, for setErrorCorrectionLevel callbacks coming
		/// from Java.
		/// </summary>
		static Delegate GetSetErrorCorrectionLevel_Lcom_github_dralania_escpos_barcode_QRCode_QRErrorCorrectionLevel_Handler ()
		{
			if (cb_setErrorCorrectionLevel_Lcom_github_dralania_escpos_barcode_QRCode_QRErrorCorrectionLevel_ == null)
				cb_setErrorCorrectionLevel_Lcom_github_dralania_escpos_barcode_QRCode_QRErrorCorrectionLevel_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetErrorCorrectionLevel_Lcom_github_dralania_escpos_barcode_QRCode_QRErrorCorrectionLevel_);
			return cb_setErrorCorrectionLevel_Lcom_github_dralania_escpos_barcode_QRCode_QRErrorCorrectionLevel_;
		}

		/// <summary>
		/// Java-to-managed bridge. Both the receiver and the enum argument are resolved to their
		/// existing managed wrappers without taking ownership, because Java still owns those
		/// references.
		/// </summary>
		static IntPtr n_SetErrorCorrectionLevel_Lcom_github_dralania_escpos_barcode_QRCode_QRErrorCorrectionLevel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_errorCorrectionLevel)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.QRCode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var errorCorrectionLevel = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.QRCode.QRErrorCorrectionLevel> (native_errorCorrectionLevel, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle turns the returned wrapper into a fresh local reference for Java,
			// keeping the chained result usable on the Java side.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetErrorCorrectionLevel (errorCorrectionLevel));
			return __ret;
		}

#pragma warning disable 0169
		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='QRCode']/method[@name='setErrorCorrectionLevel' and count(parameter)=1 and parameter[1][@type='com.github.dralania.escpos.barcode.QRCode.QRErrorCorrectionLevel']]"
		[Register ("setErrorCorrectionLevel", "(Lcom/github/dralania/escpos/barcode/QRCode$QRErrorCorrectionLevel;)Lcom/github/dralania/escpos/barcode/QRCode;", "GetSetErrorCorrectionLevel_Lcom_github_dralania_escpos_barcode_QRCode_QRErrorCorrectionLevel_Handler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.Barcode.QRCode? SetErrorCorrectionLevel (global::Com.Github.Dralania.Escpos.Barcode.QRCode.QRErrorCorrectionLevel? errorCorrectionLevel)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null managed argument is sent as a null Java reference (IntPtr.Zero). This
				// wrapper does no null check, so what happens next depends on the Java method.
				__args [0] = new JniArgumentValue ((errorCorrectionLevel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) errorCorrectionLevel).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setErrorCorrectionLevel.(Lcom/github/dralania/escpos/barcode/QRCode$QRErrorCorrectionLevel;)Lcom/github/dralania/escpos/barcode/QRCode;", this, __args);
				// Wraps the QRCode reference that Java returns and takes ownership of its local
				// reference.
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.QRCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the enum wrapper alive until the JNI call has returned, because only its
				// raw handle was copied into __args and the wrapper could otherwise be collected
				// during the call.
				GC.KeepAlive (errorCorrectionLevel);
			}
		}
#pragma warning restore 0169

		/// <summary>
		/// Lazily creates and caches the callback for setJustification, following the same pattern
		/// as the other handlers.
		/// </summary>
		static Delegate GetSetJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_Handler ()
		{
			if (cb_setJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_ == null)
				cb_setJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_);
			return cb_setJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_;
		}

		/// <summary>
		/// Rebuilds the receiver and the justification wrapper from Java handles, calls the virtual
		/// SetJustification, and returns the result to Java as a new local reference.
		/// </summary>
		static IntPtr n_SetJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_ (IntPtr jnienv, IntPtr native__this, IntPtr native_justification)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.QRCode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var justification = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPosConstJustification> (native_justification, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetJustification (justification));
			return __ret;
		}

#pragma warning disable 0169
		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='QRCode']/method[@name='setJustification' and count(parameter)=1 and parameter[1][@type='com.github.dralania.escpos.EscPosConst.Justification']]"
		[Register ("setJustification", "(Lcom/github/dralania/escpos/EscPosConst$Justification;)Lcom/github/dralania/escpos/barcode/QRCode;", "GetSetJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_Handler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.Barcode.QRCode? SetJustification (global::Com.Github.Dralania.Escpos.EscPosConstJustification? justification)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null justification becomes a null Java reference. A non-null one is passed by
				// its existing handle, with no new reference created.
				__args [0] = new JniArgumentValue ((justification == null) ? IntPtr.Zero : ((global::Java.Lang.Object) justification).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setJustification.(Lcom/github/dralania/escpos/EscPosConst$Justification;)Lcom/github/dralania/escpos/barcode/QRCode;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.QRCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Holds the justification wrapper reachable until the Java call finishes, for the
				// same reason as in SetErrorCorrectionLevel.
				GC.KeepAlive (justification);
			}
		}
#pragma warning restore 0169

		/// <summary>
		/// Callback factory for setModel, cached in its own static field.
		/// </summary>
		static Delegate GetSetModel_Lcom_github_dralania_escpos_barcode_QRCode_QRModel_Handler ()
		{
			if (cb_setModel_Lcom_github_dralania_escpos_barcode_QRCode_QRModel_ == null)
				cb_setModel_Lcom_github_dralania_escpos_barcode_QRCode_QRModel_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetModel_Lcom_github_dralania_escpos_barcode_QRCode_QRModel_);
			return cb_setModel_Lcom_github_dralania_escpos_barcode_QRCode_QRModel_;
		}

		/// <summary>
		/// Java-side entry for setModel on managed subclasses. The model argument is borrowed, not
		/// owned.
		/// </summary>
		static IntPtr n_SetModel_Lcom_github_dralania_escpos_barcode_QRCode_QRModel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_model)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.QRCode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var model = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.QRCode.QRModel> (native_model, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetModel (model));
			return __ret;
		}

#pragma warning disable 0169
		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='QRCode']/method[@name='setModel' and count(parameter)=1 and parameter[1][@type='com.github.dralania.escpos.barcode.QRCode.QRModel']]"
		[Register ("setModel", "(Lcom/github/dralania/escpos/barcode/QRCode$QRModel;)Lcom/github/dralania/escpos/barcode/QRCode;", "GetSetModel_Lcom_github_dralania_escpos_barcode_QRCode_QRModel_Handler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.Barcode.QRCode? SetModel (global::Com.Github.Dralania.Escpos.Barcode.QRCode.QRModel? model)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Signature "(Lcom/github/dralania/escpos/barcode/QRCode$QRModel;)L...QRCode;"
				// takes the nested QRModel enum and returns the QRCode class. The "$" marks the
				// nested class in JVM naming.
				__args [0] = new JniArgumentValue ((model == null) ? IntPtr.Zero : ((global::Java.Lang.Object) model).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setModel.(Lcom/github/dralania/escpos/barcode/QRCode$QRModel;)Lcom/github/dralania/escpos/barcode/QRCode;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.QRCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the model wrapper alive until the JNI call has completed.
				GC.KeepAlive (model);
			}
		}
#pragma warning restore 0169

		/// <summary>
		/// The int-argument callback uses its own delegate type, because the parameter is a
		/// primitive value, not an object reference.
		/// </summary>
		static Delegate GetSetSize_IHandler ()
		{
			if (cb_setSize_I == null)
				cb_setSize_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetSize_I);
			return cb_setSize_I;
		}

		/// <summary>
		/// The size arrives as a plain int, so there is no argument wrapper to look up and no
		/// reference to release.
		/// </summary>
		static IntPtr n_SetSize_I (IntPtr jnienv, IntPtr native__this, int size)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.QRCode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetSize (size));
			return __ret;
		}

#pragma warning disable 0169
		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='QRCode']/method[@name='setSize' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setSize", "(I)Lcom/github/dralania/escpos/barcode/QRCode;", "GetSetSize_IHandler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.Barcode.QRCode? SetSize (int size)
		{
			// The finally block is empty because an int argument needs no JNI reference cleanup.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// No range check is made here. Any int, including zero or a negative number, goes
				// to Java unchanged.
				__args [0] = new JniArgumentValue (size);
				// Example: the id "setSize.(I)Lcom/github/dralania/escpos/barcode/QRCode;" reads
				// as the method setSize with one int argument (I), returning a QRCode.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setSize.(I)Lcom/github/dralania/escpos/barcode/QRCode;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.QRCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
#pragma warning restore 0169

		/// <summary>
		/// Member table for the Java QRCode class, tying the JNI class name to the managed type.
		/// Every method call, class_ref, and the threshold properties of this class go through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/github/dralania/escpos/barcode/QRCode", typeof (QRCode));

		// Metadata.xml XPath class reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='QRCode.QRErrorCorrectionLevel']"
		[global::Android.Runtime.Register ("com/github/dralania/escpos/barcode/QRCode$QRErrorCorrectionLevel", DoNotGenerateAcw=true)]
		public sealed class QRErrorCorrectionLevel : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='QRCode.QRErrorCorrectionLevel']/field[@name='QR_ECLEVEL_H']"
			[Register ("QR_ECLEVEL_H")]
			public static global::Com.Github.Dralania.Escpos.Barcode.QRCode.QRErrorCorrectionLevel QrEclevelH {
				// Reads the Java enum's static field QR_ECLEVEL_H on each access and wraps it.
				// Nothing is cached on the managed side, so every read crosses JNI.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.QRCode.QRErrorCorrectionLevel> (_members.StaticFields.GetObjectValue ("QR_ECLEVEL_H.Lcom/github/dralania/escpos/barcode/QRCode$QRErrorCorrectionLevel;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='QRCode.QRErrorCorrectionLevel']/field[@name='QR_ECLEVEL_L']"
			[Register ("QR_ECLEVEL_L")]
			public static global::Com.Github.Dralania.Escpos.Barcode.QRCode.QRErrorCorrectionLevel QrEclevelL {
				// Fetches the QR_ECLEVEL_L constant the same way, by field name and the enum's
				// type signature.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.QRCode.QRErrorCorrectionLevel> (_members.StaticFields.GetObjectValue ("QR_ECLEVEL_L.Lcom/github/dralania/escpos/barcode/QRCode$QRErrorCorrectionLevel;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='QRCode.QRErrorCorrectionLevel']/field[@name='QR_ECLEVEL_M_Default']"
			[Register ("QR_ECLEVEL_M_Default")]
			public static global::Com.Github.Dralania.Escpos.Barcode.QRCode.QRErrorCorrectionLevel QRECLEVELMDefault {
				// Fetches QR_ECLEVEL_M_Default. The managed name QRECLEVELMDefault maps to that
				// Java field through the Register attribute.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.QRCode.QRErrorCorrectionLevel> (_members.StaticFields.GetObjectValue ("QR_ECLEVEL_M_Default.Lcom/github/dralania/escpos/barcode/QRCode$QRErrorCorrectionLevel;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='QRCode.QRErrorCorrectionLevel']/field[@name='QR_ECLEVEL_Q']"
			[Register ("QR_ECLEVEL_Q")]
			public static global::Com.Github.Dralania.Escpos.Barcode.QRCode.QRErrorCorrectionLevel QrEclevelQ {
				// Fetches QR_ECLEVEL_Q from the Java enum's static fields.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.QRCode.QRErrorCorrectionLevel> (_members.StaticFields.GetObjectValue ("QR_ECLEVEL_Q.Lcom/github/dralania/escpos/barcode/QRCode$QRErrorCorrectionLevel;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='QRCode.QRErrorCorrectionLevel']/field[@name='value']"
			[Register ("value")]
			public int Value {
				get {
					const string __id = "value.I";
					var __v = _members.InstanceFields.GetInt32Value (__id, this);
					return __v;
				}
				// Writes directly into the Java field. Java enum constants are single shared
				// instances, so the change is seen by every user of that constant in the process.
				set {
					const string __id = "value.I";
					try {
						_members.InstanceFields.SetValue (__id, this, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// JNI class handle of the nested Java enum, which is separate from the outer QRCode
			/// class handle.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Sends base-class lookups to the enum's own member table, not the outer class's
				// table.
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
			/// Internal constructor, so only the runtime wraps existing Java constants. Managed
			/// code cannot create new enum values.
			/// </summary>
			internal QRErrorCorrectionLevel (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='QRCode.QRErrorCorrectionLevel']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/github/dralania/escpos/barcode/QRCode$QRErrorCorrectionLevel;", "")]
			public static unsafe global::Com.Github.Dralania.Escpos.Barcode.QRCode.QRErrorCorrectionLevel? ValueOf (string? name)
			{
				// ValueOf needs the exact Java constant name, such as "QR_ECLEVEL_L". Java's
				// Enum.valueOf throws for an unknown or null name, and that surfaces here as a
				// Java exception. The string reference is deleted in finally either way.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/github/dralania/escpos/barcode/QRCode$QRErrorCorrectionLevel;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.QRCode.QRErrorCorrectionLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='QRCode.QRErrorCorrectionLevel']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/github/dralania/escpos/barcode/QRCode$QRErrorCorrectionLevel;", "")]
			public static unsafe global::Com.Github.Dralania.Escpos.Barcode.QRCode.QRErrorCorrectionLevel?[]? Values ()
			{
				try {
					// Calls the static Java values() method. It returns a new array of all
					// constants in declaration order, which GetArray converts into managed
					// wrappers.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/github/dralania/escpos/barcode/QRCode$QRErrorCorrectionLevel;", null);
					return (global::Com.Github.Dralania.Escpos.Barcode.QRCode.QRErrorCorrectionLevel[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Github.Dralania.Escpos.Barcode.QRCode.QRErrorCorrectionLevel));
				} finally {
				}
			}

			/// <summary>
			/// Member table for the nested Java class QRCode$QRErrorCorrectionLevel, used by all
			/// the static fields, the instance field, and the static methods above.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/github/dralania/escpos/barcode/QRCode$QRErrorCorrectionLevel", typeof (QRErrorCorrectionLevel));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='QRCode.QRModel']"
		[global::Android.Runtime.Register ("com/github/dralania/escpos/barcode/QRCode$QRModel", DoNotGenerateAcw=true)]
		public sealed class QRModel : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='QRCode.QRModel']/field[@name='_1_Default']"
			[Register ("_1_Default")]
			public static global::Com.Github.Dralania.Escpos.Barcode.QRCode.QRModel _1Default {
				// Reads the Java constant named "_1_Default" and wraps it. The managed property
				// name drops the inner underscore.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.QRCode.QRModel> (_members.StaticFields.GetObjectValue ("_1_Default.Lcom/github/dralania/escpos/barcode/QRCode$QRModel;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='QRCode.QRModel']/field[@name='_2']"
			[Register ("_2")]
			public static global::Com.Github.Dralania.Escpos.Barcode.QRCode.QRModel _2 {
				// Reads the Java constant "_2" the same way, with a fresh JNI field read on each
				// access.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.QRCode.QRModel> (_members.StaticFields.GetObjectValue ("_2.Lcom/github/dralania/escpos/barcode/QRCode$QRModel;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='QRCode.QRModel']/field[@name='value']"
			[Register ("value")]
			public int Value {
				// Reads the Java instance int field "value" of this model constant each time.
				get {
					const string __id = "value.I";
					var __v = _members.InstanceFields.GetInt32Value (__id, this);
					return __v;
				}
				// Changes the shared Java enum constant itself, so every holder of that constant
				// sees the new value.
				set {
					const string __id = "value.I";
					try {
						_members.InstanceFields.SetValue (__id, this, value);
					} finally {
					}
				}
			}

			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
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
			/// Only the runtime creates QRModel wrappers, and only around existing Java constants.
			/// </summary>
			internal QRModel (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='QRCode.QRModel']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/github/dralania/escpos/barcode/QRCode$QRModel;", "")]
			public static unsafe global::Com.Github.Dralania.Escpos.Barcode.QRCode.QRModel? ValueOf (string? name)
			{
				// The name must match a Java constant exactly, for example "_2". Otherwise Java's
				// valueOf throws. The temporary Java string is always deleted.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/github/dralania/escpos/barcode/QRCode$QRModel;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.QRCode.QRModel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='QRCode.QRModel']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/github/dralania/escpos/barcode/QRCode$QRModel;", "")]
			public static unsafe global::Com.Github.Dralania.Escpos.Barcode.QRCode.QRModel?[]? Values ()
			{
				try {
					// Returns all QRModel constants in Java declaration order as managed wrappers.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/github/dralania/escpos/barcode/QRCode$QRModel;", null);
					return (global::Com.Github.Dralania.Escpos.Barcode.QRCode.QRModel[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Github.Dralania.Escpos.Barcode.QRCode.QRModel));
				} finally {
				}
			}

			/// <summary>
			/// Member table for the nested Java class QRCode$QRModel.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/github/dralania/escpos/barcode/QRCode$QRModel", typeof (QRModel));
		}

		/// <summary>
		/// Values mirrored from the Java EscPosConst interface that QRCode implements. Because they
		/// are C# const fields, each value is fixed into calling code at build time and never read
		/// from Java.
		/// </summary>
		public static class InterfaceConsts {

			// The following are fields from: com.github.dralania.escpos.EscPosConst

			[Register ("ESC")]
			public const int Esc = (int) 27;

			/// <summary>
			/// GS is, like ESC, one of the two lead bytes that begin ESC/POS command sequences.
			/// </summary>
			[Register ("GS")]
			public const int Gs = (int) 29;

			/// <summary>
			/// LF is the ASCII line-feed control code.
			/// </summary>
			[Register ("LF")]
			public const int Lf = (int) 10;

			[Register ("NUL")]
			public const int Nul = (int) 0;
		}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/interface[@name='BarCodeWrapperInterface']"
	[Register ("com/github/dralania/escpos/barcode/BarCodeWrapperInterface", "", "Com.Github.Dralania.Escpos.Barcode.IBarCodeWrapperInterfaceInvoker")]
	public interface IBarCodeWrapperInterface : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/interface[@name='BarCodeWrapperInterface']/method[@name='getBytes' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getBytes", "(Ljava/lang/String;)[B", "GetGetBytes_Ljava_lang_String_Handler:Com.Github.Dralania.Escpos.Barcode.IBarCodeWrapperInterfaceInvoker, ESCPOS")]
		byte[]? GetBytes (string? p0);
	}
}

namespace Com.Github.Dralania.Escpos.Image {
	using System;
	using Android.Runtime;
	using Java.Interop;

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.github.dralania.escpos.image']/interface[@name='CoffeeImage']"
	[Register ("com/github/dralania/escpos/image/CoffeeImage", "", "Com.Github.Dralania.Escpos.Image.ICoffeeImageInvoker")]
	public interface ICoffeeImage : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// Height maps to the Java getHeight() method. Calls on Java objects are routed through the
		/// invoker class named in the interface's Register attribute.
		/// </summary>
		int Height {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.image']/interface[@name='CoffeeImage']/method[@name='getHeight' and count(parameter)=0]"
			[Register ("getHeight", "()I", "GetGetHeightHandler:Com.Github.Dralania.Escpos.Image.ICoffeeImageInvoker, ESCPOS")] get;
		}

		/// <summary>
		/// Width maps to the Java getWidth() method, routed through the same invoker as Height.
		/// </summary>
		int Width {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.image']/interface[@name='CoffeeImage']/method[@name='getWidth' and count(parameter)=0]"
			[Register ("getWidth", "()I", "GetGetWidthHandler:Com.Github.Dralania.Escpos.Image.ICoffeeImageInvoker, ESCPOS")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.image']/interface[@name='CoffeeImage']/method[@name='getRGB' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("getRGB", "(II)I", "GetGetRGB_IIHandler:Com.Github.Dralania.Escpos.Image.ICoffeeImageInvoker, ESCPOS")]
		int GetRGB (int p0, int p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.image']/interface[@name='CoffeeImage']/method[@name='getSubimage' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("getSubimage", "(IIII)Lcom/github/dralania/escpos/image/CoffeeImage;", "GetGetSubimage_IIIIHandler:Com.Github.Dralania.Escpos.Image.ICoffeeImageInvoker, ESCPOS")]
		global::Com.Github.Dralania.Escpos.Image.ICoffeeImage? GetSubimage (int p0, int p1, int p2, int p3);
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.github.dralania.escpos.image']/interface[@name='ImageWrapperInterface']"
	[Register ("com/github/dralania/escpos/image/ImageWrapperInterface", "", "Com.Github.Dralania.Escpos.Image.IImageWrapperInterfaceInvoker")]
	public interface IImageWrapperInterface : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.image']/interface[@name='ImageWrapperInterface']/method[@name='getBytes' and count(parameter)=1 and parameter[1][@type='com.github.dralania.escpos.image.EscPosImage']]"
		[Register ("getBytes", "(Lcom/github/dralania/escpos/image/EscPosImage;)[B", "GetGetBytes_Lcom_github_dralania_escpos_image_EscPosImage_Handler:Com.Github.Dralania.Escpos.Image.IImageWrapperInterfaceInvoker, ESCPOS")]
		byte[]? GetBytes (global::Com.Github.Dralania.Escpos.Image.EscPosImage? p0);
	}
}
#pragma warning restore 1591
