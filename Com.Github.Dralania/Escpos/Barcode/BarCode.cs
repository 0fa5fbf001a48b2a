/*
 * Lets .NET code drive a Java barcode object over JNI: the setters configure it and GetBytes turns
 * a data string into a byte array. Each managed call packs its arguments into a stack buffer of
 * JniArgumentValue, invokes the Java method through the shared _members table, and maps the
 * returned Java reference back to a managed object, so the setters can be chained. The n_ methods
 * and their cached delegates carry calls the other way: when Java invokes a method that a managed
 * subclass overrides, they turn raw handles into managed objects, call the override and hand Java
 * a reference to the result. Three nested Java enums supply the values the setters accept.
 * InterfaceConsts mirrors four integer control codes as C# constants.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Github.Dralania.Escpos.Barcode {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode']"
	[global::Android.Runtime.Register ("com/github/dralania/escpos/barcode/BarCode", DoNotGenerateAcw=true)]
	public class BarCode : global::Java.Lang.Object, global::Com.Github.Dralania.Escpos.IEscPosConst, global::Com.Github.Dralania.Escpos.Barcode.IBarCodeWrapperInterface {
		/// <summary>
		/// Per-type lookup table that resolves JNI class, method and field IDs from
		/// "name.signature" strings and keeps them for reuse. Every call in this class goes through
		/// it, so a mistyped name or signature string is not caught when building and fails only
		/// when that member is first looked up at run time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/github/dralania/escpos/barcode/BarCode", typeof (BarCode));

		/// <summary>
		/// Raw handle of the Java class, taken from the reference _members holds, for code in this
		/// assembly that needs the class itself rather than an instance.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this type's own table makes the shared Java.Lang.Object plumbing look members
		/// up on the BarCode Java class rather than on a base class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the runtime's dispatch the Java class and the
		/// managed type this wrapper was written for, so it can tell an exact BarCode from a
		/// managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime when it has to wrap a Java object that already exists, such as the
		/// BarCode references returned by the setters. The transfer argument says whether the new
		/// wrapper takes over the given reference or leaves it to the caller.
		/// </summary>
		protected BarCode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode']/constructor[@name='BarCode' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BarCode () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the Java side created the object first and is now building
			// its managed peer, as happens when Java constructs a managed subclass. Stopping here
			// keeps a second Java instance from being created and tied to this wrapper.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Passing GetType() rather than typeof(BarCode) means a managed subclass gets an
				// instance of its own Java type. The "()V" signature selects the no-argument Java
				// constructor.
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// The new object is linked to this peer before FinishCreateInstance runs the Java
				// constructor, so any override Java calls back into during construction finds this
				// instance. With TransferLocalRef the wrapper takes over the local reference and
				// holds its own in its place.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the GetBytes callback, built on first request and then reused. The runtime
		/// asks for it through the handler name given in the Register attribute on GetBytes when a
		/// managed subclass overrides that method. There is no lock, so threads racing on the first
		/// call each build an equivalent delegate and the last write is kept.
		/// </summary>
		static Delegate cb_getBytes_Ljava_lang_String_;
		static Delegate GetGetBytes_Ljava_lang_String_Handler ()
		{
			if (cb_getBytes_Ljava_lang_String_ == null)
				cb_getBytes_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetBytes_Ljava_lang_String_);
			return cb_getBytes_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point for Java calls to getBytes on an instance whose managed type overrides
		/// GetBytes; virtual dispatch on __this is what reaches the override.
		/// </summary>
		static IntPtr n_GetBytes_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_data)
		{
			// DoNotTransfer because the incoming reference belongs to the JNI call frame and is
			// freed by JNI, not by the wrapper. GetObject returns the managed peer already
			// registered for that Java object.
			global::Com.Github.Dralania.Escpos.Barcode.BarCode __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java string into a managed string; a null Java string arrives as null, so
			// overrides must accept null data.
			string? data = global::Android.Runtime.JNIEnv.GetString (native_data, JniHandleOwnership.DoNotTransfer);
			// NewArray copies the managed result into a new Java byte[]. The local reference it
			// returns is the method's return value and is handed back to the Java caller.
			IntPtr __ret = JNIEnv.NewArray (__this.GetBytes (data));
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode']/method[@name='getBytes' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getBytes", "(Ljava/lang/String;)[B", "GetGetBytes_Ljava_lang_String_Handler")]
		public virtual unsafe byte[] GetBytes (string? data)
		{
			// Makes a Java copy of data and returns a local reference to it. A null data becomes a
			// null Java reference instead of an empty string.
			IntPtr native_data = JNIEnv.NewString (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_data);
				// The key names the Java method and its signature: one String in, a byte array
				// out. The call yields a local reference to the returned array.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getBytes.(Ljava/lang/String;)[B", this, __args);
				// Copies the Java array into a new managed array and, through TransferLocalRef,
				// releases the local reference. For example, a 12-byte Java result becomes a
				// separate byte[12], and writing to it does not change anything on the Java side.
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				// Runs even when the Java call throws. Without it every call would leave one
				// string reference behind, and the per-thread table of local references has a
				// limited size.
				JNIEnv.DeleteLocalRef (native_data);
			}
		}

		/// <summary>
		/// Cached delegate for the SetBarCodeSize callback, filled on first request like
		/// cb_getBytes_Ljava_lang_String_.
		/// </summary>
		static Delegate cb_setBarCodeSize_II;
#pragma warning disable 0169
		static Delegate GetSetBarCodeSize_IIHandler ()
		{
			if (cb_setBarCodeSize_II == null)
				cb_setBarCodeSize_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_L) n_SetBarCodeSize_II);
			return cb_setBarCodeSize_II;
		}

		/// <summary>
		/// Java int arguments arrive as plain C# ints, so no conversion or cleanup is needed before
		/// calling the override.
		/// </summary>
		static IntPtr n_SetBarCodeSize_II (IntPtr jnienv, IntPtr native__this, int width, int height)
		{
			global::Com.Github.Dralania.Escpos.Barcode.BarCode __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle gives the Java caller a new local reference to the object the
			// override returns; a null return reaches Java as null.
			return JNIEnv.ToLocalJniHandle (__this.SetBarCodeSize (width, height));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode']/method[@name='setBarCodeSize' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("setBarCodeSize", "(II)Lcom/github/dralania/escpos/barcode/BarCode;", "GetSetBarCodeSize_IIHandler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.Barcode.BarCode? SetBarCodeSize (int width, int height)
		{
			// Width and height are forwarded without any check here; what happens with zero,
			// negative or very large values is decided on the Java side.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Slot order follows the "(II)" signature, so SetBarCodeSize(2, 100) sends width 2
				// and height 100. Since both parameters are int, swapping the arguments at a call
				// site would not be caught and would simply swap the two sizes.
				__args [0] = new JniArgumentValue (width);
				__args [1] = new JniArgumentValue (height);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setBarCodeSize.(II)Lcom/github/dralania/escpos/barcode/BarCode;", this, __args);
				// GetObject reuses a managed peer if the returned Java object already has one, so
				// when Java hands back its own receiver the caller gets this same wrapper. That is
				// what lets calls such as SetSystem(...).SetBarCodeSize(...) chain; a null
				// reference from Java yields null.
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the SetHRIFont callback, built on first request.
		/// </summary>
		static Delegate cb_setHRIFont_Lcom_github_dralania_escpos_barcode_BarCode_BarCodeHRIFont_;
#pragma warning disable 0169
		static Delegate GetSetHRIFont_Lcom_github_dralania_escpos_barcode_BarCode_BarCodeHRIFont_Handler ()
		{
			if (cb_setHRIFont_Lcom_github_dralania_escpos_barcode_BarCode_BarCodeHRIFont_ == null)
				cb_setHRIFont_Lcom_github_dralania_escpos_barcode_BarCode_BarCodeHRIFont_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetHRIFont_Lcom_github_dralania_escpos_barcode_BarCode_BarCodeHRIFont_);
			return cb_setHRIFont_Lcom_github_dralania_escpos_barcode_BarCode_BarCodeHRIFont_;
		}

		/// <summary>
		/// Reached from Java when a managed subclass overrides SetHRIFont.
		/// </summary>
		static IntPtr n_SetHRIFont_Lcom_github_dralania_escpos_barcode_BarCode_BarCodeHRIFont_ (IntPtr jnienv, IntPtr native__this, IntPtr native_HRIFont)
		{
			global::Com.Github.Dralania.Escpos.Barcode.BarCode __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The font argument may be a null reference, in which case GetObject yields null and
			// the override receives null.
			global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeHRIFont? HRIFont = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeHRIFont> (native_HRIFont, JniHandleOwnership.DoNotTransfer);
			// The override's result goes back to Java as a new local reference, or as null.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetHRIFont (HRIFont));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode']/method[@name='setHRIFont' and count(parameter)=1 and parameter[1][@type='com.github.dralania.escpos.barcode.BarCode.BarCodeHRIFont']]"
		[Register ("setHRIFont", "(Lcom/github/dralania/escpos/barcode/BarCode$BarCodeHRIFont;)Lcom/github/dralania/escpos/barcode/BarCode;", "GetSetHRIFont_Lcom_github_dralania_escpos_barcode_BarCode_BarCodeHRIFont_Handler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.Barcode.BarCode? SetHRIFont (global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeHRIFont? HRIFont)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null font is sent as a null Java reference. Otherwise the enum wrapper's
				// existing handle is passed directly, without creating a new reference, which is
				// why the wrapper has to stay alive during the call.
				__args [0] = new JniArgumentValue (HRIFont == null ? IntPtr.Zero : ((global::Java.Lang.Object) HRIFont).Handle);
				// Signature: one BarCode$BarCodeHRIFont argument ("$" marks a nested Java class)
				// and a BarCode result.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setHRIFont.(Lcom/github/dralania/escpos/barcode/BarCode$BarCodeHRIFont;)Lcom/github/dralania/escpos/barcode/BarCode;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (HRIFont);
			}
		}

		/// <summary>
		/// Cached delegate for the SetHRIPosition callback, built on first request.
		/// </summary>
		static Delegate cb_setHRIPosition_Lcom_github_dralania_escpos_barcode_BarCode_BarCodeHRIPosition_;
#pragma warning disable 0169
		static Delegate GetSetHRIPosition_Lcom_github_dralania_escpos_barcode_BarCode_BarCodeHRIPosition_Handler ()
		{
			if (cb_setHRIPosition_Lcom_github_dralania_escpos_barcode_BarCode_BarCodeHRIPosition_ == null)
				cb_setHRIPosition_Lcom_github_dralania_escpos_barcode_BarCode_BarCodeHRIPosition_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetHRIPosition_Lcom_github_dralania_escpos_barcode_BarCode_BarCodeHRIPosition_);
			return cb_setHRIPosition_Lcom_github_dralania_escpos_barcode_BarCode_BarCodeHRIPosition_;
		}

		/// <summary>
		/// Java-to-managed entry for SetHRIPosition overrides; the same steps as the HRI font
		/// handler, with a BarCodeHRIPosition argument.
		/// </summary>
		static IntPtr n_SetHRIPosition_Lcom_github_dralania_escpos_barcode_BarCode_BarCodeHRIPosition_ (IntPtr jnienv, IntPtr native__this, IntPtr native_barCodeHRI)
		{
			global::Com.Github.Dralania.Escpos.Barcode.BarCode __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null position from Java reaches the override as null.
			global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeHRIPosition? barCodeHRI = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeHRIPosition> (native_barCodeHRI, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetHRIPosition (barCodeHRI));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode']/method[@name='setHRIPosition' and count(parameter)=1 and parameter[1][@type='com.github.dralania.escpos.barcode.BarCode.BarCodeHRIPosition']]"
		[Register ("setHRIPosition", "(Lcom/github/dralania/escpos/barcode/BarCode$BarCodeHRIPosition;)Lcom/github/dralania/escpos/barcode/BarCode;", "GetSetHRIPosition_Lcom_github_dralania_escpos_barcode_BarCode_BarCodeHRIPosition_Handler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.Barcode.BarCode? SetHRIPosition (global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeHRIPosition? barCodeHRI)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (barCodeHRI == null ? IntPtr.Zero : ((global::Java.Lang.Object) barCodeHRI).Handle);
				// Signature takes one BarCode$BarCodeHRIPosition and returns a BarCode.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setHRIPosition.(Lcom/github/dralania/escpos/barcode/BarCode$BarCodeHRIPosition;)Lcom/github/dralania/escpos/barcode/BarCode;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps barCodeHRI reachable until Java has returned, since only its raw handle
				// was handed over.
				GC.KeepAlive (barCodeHRI);
			}
		}

		/// <summary>
		/// Cached delegate for the SetJustification callback, built on first request.
		/// </summary>
		static Delegate cb_setJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_;
#pragma warning disable 0169
		static Delegate GetSetJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_Handler ()
		{
			if (cb_setJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_ == null)
				cb_setJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_);
			return cb_setJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_;
		}

		/// <summary>
		/// Java-to-managed entry for SetJustification overrides.
		/// </summary>
		static IntPtr n_SetJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_ (IntPtr jnienv, IntPtr native__this, IntPtr native_justification)
		{
			global::Com.Github.Dralania.Escpos.Barcode.BarCode __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed type EscPosConstJustification is the Java nested type
			// EscPosConst$Justification, with the two names joined. It is declared outside
			// BarCode, in the parent namespace.
			global::Com.Github.Dralania.Escpos.EscPosConstJustification? justification = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPosConstJustification> (native_justification, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetJustification (justification));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode']/method[@name='setJustification' and count(parameter)=1 and parameter[1][@type='com.github.dralania.escpos.EscPosConst.Justification']]"
		[Register ("setJustification", "(Lcom/github/dralania/escpos/EscPosConst$Justification;)Lcom/github/dralania/escpos/barcode/BarCode;", "GetSetJustification_Lcom_github_dralania_escpos_EscPosConst_Justification_Handler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.Barcode.BarCode? SetJustification (global::Com.Github.Dralania.Escpos.EscPosConstJustification? justification)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null is sent as a null Java reference; otherwise the existing handle is passed
				// as is.
				__args [0] = new JniArgumentValue (justification == null ? IntPtr.Zero : ((global::Java.Lang.Object) justification).Handle);
				// Signature: one EscPosConst$Justification argument and a BarCode result.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setJustification.(Lcom/github/dralania/escpos/EscPosConst$Justification;)Lcom/github/dralania/escpos/barcode/BarCode;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the justification wrapper alive until Java has finished with its handle.
				GC.KeepAlive (justification);
			}
		}

		/// <summary>
		/// Cached delegate for the SetSystem callback, built on first request.
		/// </summary>
		static Delegate cb_setSystem_Lcom_github_dralania_escpos_barcode_BarCode_BarCodeSystem_;
#pragma warning disable 0169
		static Delegate GetSetSystem_Lcom_github_dralania_escpos_barcode_BarCode_BarCodeSystem_Handler ()
		{
			if (cb_setSystem_Lcom_github_dralania_escpos_barcode_BarCode_BarCodeSystem_ == null)
				cb_setSystem_Lcom_github_dralania_escpos_barcode_BarCode_BarCodeSystem_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetSystem_Lcom_github_dralania_escpos_barcode_BarCode_BarCodeSystem_);
			return cb_setSystem_Lcom_github_dralania_escpos_barcode_BarCode_BarCodeSystem_;
		}

		/// <summary>
		/// Java-to-managed entry for SetSystem overrides.
		/// </summary>
		static IntPtr n_SetSystem_Lcom_github_dralania_escpos_barcode_BarCode_BarCodeSystem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_barCodeSystem)
		{
			global::Com.Github.Dralania.Escpos.Barcode.BarCode __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null system from Java reaches the override as null.
			global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem? barCodeSystem = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem> (native_barCodeSystem, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetSystem (barCodeSystem));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode']/method[@name='setSystem' and count(parameter)=1 and parameter[1][@type='com.github.dralania.escpos.barcode.BarCode.BarCodeSystem']]"
		[Register ("setSystem", "(Lcom/github/dralania/escpos/barcode/BarCode$BarCodeSystem;)Lcom/github/dralania/escpos/barcode/BarCode;", "GetSetSystem_Lcom_github_dralania_escpos_barcode_BarCode_BarCodeSystem_Handler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.Barcode.BarCode? SetSystem (global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem? barCodeSystem)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null is sent as a null Java reference; otherwise the existing handle is passed
				// without a new reference.
				__args [0] = new JniArgumentValue (barCodeSystem == null ? IntPtr.Zero : ((global::Java.Lang.Object) barCodeSystem).Handle);
				// Signature takes one BarCode$BarCodeSystem and returns a BarCode.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setSystem.(Lcom/github/dralania/escpos/barcode/BarCode$BarCodeSystem;)Lcom/github/dralania/escpos/barcode/BarCode;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps barCodeSystem reachable until the Java call returns, so its handle stays
				// valid.
				GC.KeepAlive (barCodeSystem);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeHRIFont']"
		[Register ("com/github/dralania/escpos/barcode/BarCode$BarCodeHRIFont", DoNotGenerateAcw=true)]
		public sealed class BarCodeHRIFont : global::Java.Lang.Enum {
			/// <summary>
			/// Separate lookup table for the nested Java enum BarCode$BarCodeHRIFont; its members
			/// are resolved against that class, not against BarCode.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/github/dralania/escpos/barcode/BarCode$BarCodeHRIFont", typeof (BarCodeHRIFont));

			/// <summary>
			/// Raw handle of the BarCode$BarCodeHRIFont Java class.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Points the base plumbing at this enum's own table.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Tells the runtime's dispatch which Java class and managed type this wrapper covers.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so only the runtime wraps existing Java constants. Managed code cannot
			/// create new values, just as a Java enum cannot be instantiated.
			/// </summary>
			internal BarCodeHRIFont (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeHRIFont']/field[@name='Font_A_Default']"
			[Register ("Font_A_Default")]
			public static global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeHRIFont FontADefault {
				get {
					// Each read fetches the Java static field again and wraps the reference;
					// nothing is cached in this property. The "!" assumes the field is never null.
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeHRIFont>(_members.StaticFields.GetObjectValue("Font_A_Default.Lcom/github/dralania/escpos/barcode/BarCode$BarCodeHRIFont;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeHRIFont']/field[@name='Font_B']"
			[Register ("Font_B")]
			public static global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeHRIFont FontB {
				get {
					// Read from Java on every access, as with FontADefault.
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeHRIFont>(_members.StaticFields.GetObjectValue("Font_B.Lcom/github/dralania/escpos/barcode/BarCode$BarCodeHRIFont;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeHRIFont']/field[@name='Font_C']"
			[Register ("Font_C")]
			public static global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeHRIFont FontC {
				get {
					// Read from Java on every access, as with FontADefault.
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeHRIFont>(_members.StaticFields.GetObjectValue("Font_C.Lcom/github/dralania/escpos/barcode/BarCode$BarCodeHRIFont;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeHRIFont']/field[@name='value']"
			[Register ("value")]
			public int Value {
				get {
					// Reads the Java int field "value" from this constant on each access; nothing
					// is stored on the managed side.
					var __v = _members.InstanceFields.GetInt32Value ("value.I", this);
					return __v;
				}
				set {
					try {
						// A Java enum constant is a single object shared by every user, so writing
						// here changes the value seen by all code, Java included, that uses this
						// constant.
						_members.InstanceFields.SetValue ("value.I", this, value);
					} finally {
					}
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeHRIFont']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/github/dralania/escpos/barcode/BarCode$BarCodeHRIFont;", "")]
			public static unsafe global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeHRIFont ValueOf (string? name)
			{
				// The name is copied into a Java string, or sent as a null reference when name is
				// null.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Calls the enum's static valueOf, which matches the Java constant name
					// exactly. ValueOf("Font_B") finds a constant, but the managed property name
					// "FontB" does not; a name with no match, or null, raises a Java exception
					// that reaches the caller as a managed exception.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/github/dralania/escpos/barcode/BarCode$BarCodeHRIFont;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeHRIFont> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Frees the name string's local reference whether or not valueOf threw.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeHRIFont']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/github/dralania/escpos/barcode/BarCode$BarCodeHRIFont;", "")]
			public static unsafe global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeHRIFont[]? Values ()
			{
				try {
					// Calls the enum's static values() method, which takes no arguments, so null
					// is passed instead of an argument buffer.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/github/dralania/escpos/barcode/BarCode$BarCodeHRIFont;", null);
					// Converts the Java array into a managed array of wrappers in Java's
					// declaration order, which need not match the order of the properties above.
					// Java hands back a fresh array each time, so changing the result has no
					// effect on later calls.
					return (global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeHRIFont[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeHRIFont));
				} finally {
				}
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeHRIPosition']"
		[Register ("com/github/dralania/escpos/barcode/BarCode$BarCodeHRIPosition", DoNotGenerateAcw=true)]
		public sealed class BarCodeHRIPosition : global::Java.Lang.Enum {
			/// <summary>
			/// Lookup table for the nested Java enum BarCode$BarCodeHRIPosition.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/github/dralania/escpos/barcode/BarCode$BarCodeHRIPosition", typeof (BarCodeHRIPosition));

			/// <summary>
			/// Raw handle of the BarCode$BarCodeHRIPosition Java class.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Points the base plumbing at this enum's table.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Java class and managed type used by the runtime's dispatch for this enum.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Only the runtime wraps Java constants; managed code cannot add positions.
			/// </summary>
			internal BarCodeHRIPosition (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeHRIPosition']/field[@name='AboveAndBelowBarCode']"
			[Register ("AboveAndBelowBarCode")]
			public static global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeHRIPosition AboveAndBelowBarCode {
				get {
					// Each read re-fetches the Java static field and maps it to a wrapper.
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeHRIPosition>(_members.StaticFields.GetObjectValue("AboveAndBelowBarCode.Lcom/github/dralania/escpos/barcode/BarCode$BarCodeHRIPosition;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeHRIPosition']/field[@name='AboveBarCode']"
			[Register ("AboveBarCode")]
			public static global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeHRIPosition AboveBarCode {
				get {
					// Re-fetched from Java on every access.
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeHRIPosition>(_members.StaticFields.GetObjectValue("AboveBarCode.Lcom/github/dralania/escpos/barcode/BarCode$BarCodeHRIPosition;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeHRIPosition']/field[@name='BelowBarCode']"
			[Register ("BelowBarCode")]
			public static global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeHRIPosition BelowBarCode {
				get {
					// Re-fetched from Java on every access.
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeHRIPosition>(_members.StaticFields.GetObjectValue("BelowBarCode.Lcom/github/dralania/escpos/barcode/BarCode$BarCodeHRIPosition;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeHRIPosition']/field[@name='NotPrinted_Default']"
			[Register ("NotPrinted_Default")]
			public static global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeHRIPosition NotPrintedDefault {
				get {
					// Re-fetched from Java on every access.
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeHRIPosition>(_members.StaticFields.GetObjectValue("NotPrinted_Default.Lcom/github/dralania/escpos/barcode/BarCode$BarCodeHRIPosition;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeHRIPosition']/field[@name='value']"
			[Register ("value")]
			public int Value {
				get {
					// Reads this constant's Java int field "value" on each access.
					var __v = _members.InstanceFields.GetInt32Value ("value.I", this);
					return __v;
				}
				set {
					try {
						// The write lands on the shared Java constant, so every user of that
						// position sees the new value.
						_members.InstanceFields.SetValue ("value.I", this, value);
					} finally {
					}
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeHRIPosition']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/github/dralania/escpos/barcode/BarCode$BarCodeHRIPosition;", "")]
			public static unsafe global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeHRIPosition ValueOf (string? name)
			{
				// A null name becomes a null Java reference, which valueOf rejects with an
				// exception.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// The lookup uses Java constant names, for example "NotPrinted_Default" rather
					// than the property name "NotPrintedDefault".
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/github/dralania/escpos/barcode/BarCode$BarCodeHRIPosition;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeHRIPosition> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Releases the name string's local reference even if valueOf threw.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeHRIPosition']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/github/dralania/escpos/barcode/BarCode$BarCodeHRIPosition;", "")]
			public static unsafe global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeHRIPosition[]? Values ()
			{
				try {
					// Static call to values(), with no argument buffer.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/github/dralania/escpos/barcode/BarCode$BarCodeHRIPosition;", null);
					// Copies the Java array into a managed array of position wrappers, in Java
					// declaration order.
					return (global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeHRIPosition[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeHRIPosition));
				} finally {
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeSystem']"
		[Register ("com/github/dralania/escpos/barcode/BarCode$BarCodeSystem", DoNotGenerateAcw=true)]
		public sealed class BarCodeSystem : global::Java.Lang.Enum {
			/// <summary>
			/// Lookup table for the nested Java enum BarCode$BarCodeSystem, the type that SetSystem
			/// accepts.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/github/dralania/escpos/barcode/BarCode$BarCodeSystem", typeof (BarCodeSystem));

			/// <summary>
			/// Raw handle of the BarCode$BarCodeSystem Java class.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Points the base plumbing at this enum's table.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Java class and managed type used by the runtime's dispatch for this enum.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Only the runtime wraps the Java constants; managed code cannot add systems.
			/// </summary>
			internal BarCodeSystem (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeSystem']/field[@name='CODABAR_A']"
			[Register ("CODABAR_A")]
			public static global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem CodabarA {
				get {
					// Like every constant property below, re-reads the Java static field on each
					// access and wraps the reference; the managed property names are recased from
					// the Java names given in the Register attributes.
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem>(_members.StaticFields.GetObjectValue("CODABAR_A.Lcom/github/dralania/escpos/barcode/BarCode$BarCodeSystem;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeSystem']/field[@name='CODABAR_B']"
			[Register ("CODABAR_B")]
			public static global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem CodabarB {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem>(_members.StaticFields.GetObjectValue("CODABAR_B.Lcom/github/dralania/escpos/barcode/BarCode$BarCodeSystem;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeSystem']/field[@name='CODE128']"
			[Register ("CODE128")]
			public static global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem Code128 {
				get {
					// The managed name Code128 maps to the Java constant CODE128, which is also
					// the spelling ValueOf needs.
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem>(_members.StaticFields.GetObjectValue("CODE128.Lcom/github/dralania/escpos/barcode/BarCode$BarCodeSystem;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeSystem']/field[@name='CODE39_A']"
			[Register ("CODE39_A")]
			public static global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem Code39A {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem>(_members.StaticFields.GetObjectValue("CODE39_A.Lcom/github/dralania/escpos/barcode/BarCode$BarCodeSystem;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeSystem']/field[@name='CODE39_B']"
			[Register ("CODE39_B")]
			public static global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem Code39B {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem>(_members.StaticFields.GetObjectValue("CODE39_B.Lcom/github/dralania/escpos/barcode/BarCode$BarCodeSystem;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeSystem']/field[@name='CODE93_Default']"
			[Register ("CODE93_Default")]
			public static global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem CODE93Default {
				get {
					// The managed name CODE93Default maps to the Java constant CODE93_Default.
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem>(_members.StaticFields.GetObjectValue("CODE93_Default.Lcom/github/dralania/escpos/barcode/BarCode$BarCodeSystem;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeSystem']/field[@name='ITF_A']"
			[Register ("ITF_A")]
			public static global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem ItfA {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem>(_members.StaticFields.GetObjectValue("ITF_A.Lcom/github/dralania/escpos/barcode/BarCode$BarCodeSystem;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeSystem']/field[@name='ITF_B']"
			[Register ("ITF_B")]
			public static global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem ItfB {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem>(_members.StaticFields.GetObjectValue("ITF_B.Lcom/github/dralania/escpos/barcode/BarCode$BarCodeSystem;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeSystem']/field[@name='JAN13_A']"
			[Register ("JAN13_A")]
			public static global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem Jan13A {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem>(_members.StaticFields.GetObjectValue("JAN13_A.Lcom/github/dralania/escpos/barcode/BarCode$BarCodeSystem;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeSystem']/field[@name='JAN13_B']"
			[Register ("JAN13_B")]
			public static global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem Jan13B {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem>(_members.StaticFields.GetObjectValue("JAN13_B.Lcom/github/dralania/escpos/barcode/BarCode$BarCodeSystem;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeSystem']/field[@name='JAN8_A']"
			[Register ("JAN8_A")]
			public static global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem Jan8A {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem>(_members.StaticFields.GetObjectValue("JAN8_A.Lcom/github/dralania/escpos/barcode/BarCode$BarCodeSystem;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeSystem']/field[@name='JAN8_B']"
			[Register ("JAN8_B")]
			public static global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem Jan8B {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem>(_members.StaticFields.GetObjectValue("JAN8_B.Lcom/github/dralania/escpos/barcode/BarCode$BarCodeSystem;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeSystem']/field[@name='UPCA']"
			[Register ("UPCA")]
			public static global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem Upca {
				get {
					// The managed name Upca maps to the Java constant UPCA.
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem>(_members.StaticFields.GetObjectValue("UPCA.Lcom/github/dralania/escpos/barcode/BarCode$BarCodeSystem;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeSystem']/field[@name='UPCA_B']"
			[Register ("UPCA_B")]
			public static global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem UpcaB {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem>(_members.StaticFields.GetObjectValue("UPCA_B.Lcom/github/dralania/escpos/barcode/BarCode$BarCodeSystem;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeSystem']/field[@name='UPCE_A']"
			[Register ("UPCE_A")]
			public static global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem UpceA {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem>(_members.StaticFields.GetObjectValue("UPCE_A.Lcom/github/dralania/escpos/barcode/BarCode$BarCodeSystem;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeSystem']/field[@name='UPCE_B']"
			[Register ("UPCE_B")]
			public static global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem UpceB {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem>(_members.StaticFields.GetObjectValue("UPCE_B.Lcom/github/dralania/escpos/barcode/BarCode$BarCodeSystem;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeSystem']/field[@name='code']"
			[Register ("code")]
			public int Code {
				get {
					// Reads the Java int field "code" from this constant on each access.
					var __v = _members.InstanceFields.GetInt32Value ("code.I", this);
					return __v;
				}
				set {
					try {
						// Writes the shared Java constant, so every user of this system, Java
						// included, sees the new code.
						_members.InstanceFields.SetValue ("code.I", this, value);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeSystem']/field[@name='regex']"
			[Register ("regex")]
			public string? Regex {
				get {
					// Reads the Java String field "regex" and copies it into a managed string; a
					// null field gives null. TransferLocalRef releases the temporary reference
					// once the copy is made.
					return global::Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("regex.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					// Makes a Java copy of the new value; null becomes a null reference, which
					// clears the field.
					IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
					try {
						// The Java field keeps its own hold on the string once set, so the local
						// reference is no longer needed after this call.
						_members.InstanceFields.SetValue ("regex.Ljava/lang/String;", this, new JniObjectReference (native_value));
					} finally {
						// Releases the temporary local reference even if the field write threw.
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeSystem']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/github/dralania/escpos/barcode/BarCode$BarCodeSystem;", "")]
			public static unsafe global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem ValueOf (string? name)
			{
				// The name is copied into a Java string, or sent as a null reference.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// The match is against Java constant names, so ValueOf("CODE39_A") succeeds
					// and ValueOf("Code39A") raises an exception.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/github/dralania/escpos/barcode/BarCode$BarCodeSystem;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Releases the name string's local reference in all cases.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/class[@name='BarCode.BarCodeSystem']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/github/dralania/escpos/barcode/BarCode$BarCodeSystem;", "")]
			public static unsafe global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem[]? Values ()
			{
				try {
					// Static call to values(), with no arguments.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/github/dralania/escpos/barcode/BarCode$BarCodeSystem;", null);
					// Copies the Java array into a managed array of system wrappers, in Java
					// declaration order.
					return (global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Github.Dralania.Escpos.Barcode.BarCode.BarCodeSystem));
				} finally {
				}
			}
		}
		
		/// <summary>
		/// Integer constants inherited through IEscPosConst, copied here so C# code can use them:
		/// 27, 29, 10 and 0 are the ASCII ESC, GS, LF and NUL control codes. Because they are C#
		/// const values, callers embed them when they are built and never read them from Java at
		/// run time.
		/// </summary>
		public static class InterfaceConsts {
			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/interface[@name='BarCode.InterfaceConsts']/field[@name='ESC']"
			[Register ("ESC")]
			public const int Esc = (int) (27);
			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/interface[@name='BarCode.InterfaceConsts']/field[@name='GS']"
			[Register ("GS")]
			public const int Gs = (int) (29);
			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/interface[@name='BarCode.InterfaceConsts']/field[@name='LF']"
			[Register ("LF")]
			public const int Lf = (int) (10);
			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos.barcode']/interface[@name='BarCode.InterfaceConsts']/field[@name='NUL']"
			[Register ("NUL")]
			public const int Nul = (int) (0);
		}
	}
}
