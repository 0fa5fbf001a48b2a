/*
 * Exposes a Java object holding four string values (Allinfo, IPAddress, MACAddress and PrtName) to
 * managed code, and lets Java calls reach managed overrides of them. In the managed-to-Java
 * direction, each property getter or setter calls the Java method of the same name through the
 * shared _members table and converts between .NET strings and Java string references. In the
 * Java-to-managed direction, each static n_ method is a JNI callback. It finds the managed object
 * behind the Java reference and forwards to the matching property. The Get...Handler methods
 * create those callback delegates on first use and cache them. Every path goes through _members,
 * so the Java class name it holds must match the Java class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zalrofen.Sdk.Connect.ConnectImpl {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zalrofen.sdk.connect.connectImpl']/class[@name='SearchPortInfo']"
	[global::Android.Runtime.Register ("com/zalrofen/sdk/connect/connectImpl/SearchPortInfo", DoNotGenerateAcw=true)]
	public class SearchPortInfo : global::Java.Lang.Object {
		/// <summary>
		/// JNI handle of the Java class object, taken from the shared peer-member table rather than
		/// looked up on each access.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// The runtime asks each instance for this to find its method and field lookup caches;
		/// returning the single static table means all instances share one cache.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, marks where the bound Java class ends in the type
		/// hierarchy, which the invoke helpers consult when the instance is a managed subclass.
		/// </summary>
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
		/// Wraps an existing Java reference instead of creating a Java object; transfer decides
		/// whether the wrapper takes over that reference or leaves it with the caller.
		/// </summary>
		protected SearchPortInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zalrofen.sdk.connect.connectImpl']/class[@name='SearchPortInfo']/constructor[@name='SearchPortInfo' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe SearchPortInfo () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when the Java object came first and this managed peer is
			// being attached to it, so creating another Java object here would orphan one of them.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// Passes the runtime type rather than SearchPortInfo so that a managed subclass
				// gets an instance of its own Java type, not of the base class.
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				// The handle must be set before FinishCreateInstance, which runs the Java
				// no-argument constructor against this object when the earlier step only allocated
				// it.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached callback delegate, built once by the handler method below and reused for every
		/// later registration.
		/// </summary>
		static Delegate cb_GetAllinfo;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on the Allinfo getter, so the runtime calls it when
		/// binding Java's GetAllinfo to a managed override; the wrapper keeps managed exceptions
		/// from unwinding straight through JNI.
		/// </summary>
		static Delegate GetGetAllinfoHandler ()
		{
			if (cb_GetAllinfo == null)
				cb_GetAllinfo = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAllinfo);
			return cb_GetAllinfo;
		}

		/// <summary>
		/// Runs when Java calls GetAllinfo on a managed subclass instance. It reads the possibly
		/// overridden Allinfo and returns a new Java string, where a null value becomes a null
		/// reference.
		/// </summary>
		static IntPtr n_GetAllinfo (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Zalrofen.Sdk.Connect.ConnectImpl.SearchPortInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Allinfo);
		}
#pragma warning restore 0169

		static Delegate cb_SetAllinfo_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetAllinfo_Ljava_lang_String_Handler ()
		{
			if (cb_SetAllinfo_Ljava_lang_String_ == null)
				cb_SetAllinfo_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetAllinfo_Ljava_lang_String_);
			return cb_SetAllinfo_Ljava_lang_String_;
		}

		/// <summary>
		/// The incoming string reference belongs to the Java caller, hence DoNotTransfer; a null
		/// reference arrives as a null string and is stored as such.
		/// </summary>
		static void n_SetAllinfo_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_all_info)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Zalrofen.Sdk.Connect.ConnectImpl.SearchPortInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string? __arg_all_info = JNIEnv.GetString (native_all_info, JniHandleOwnership.DoNotTransfer);
			__this.Allinfo = __arg_all_info;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter and setter both cross into Java, so nothing is cached on the managed side and
		/// each read returns the current Java value.
		/// </summary>
		public virtual unsafe string? Allinfo {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zalrofen.sdk.connect.connectImpl']/class[@name='SearchPortInfo']/method[@name='GetAllinfo' and count(parameter)=0]"
			[Register ("GetAllinfo", "()Ljava/lang/String;", "GetGetAllinfoHandler")]
			get {
				try {
					// The lookup key is the method name joined to its JNI signature; a mismatch
					// with the Java class only shows up at run time as a missing-method failure.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("GetAllinfo.()Ljava/lang/String;", this, null);
					// TransferLocalRef lets the conversion release the returned local reference,
					// so repeated reads do not fill the JNI local reference table.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zalrofen.sdk.connect.connectImpl']/class[@name='SearchPortInfo']/method[@name='SetAllinfo' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("SetAllinfo", "(Ljava/lang/String;)V", "GetSetAllinfo_Ljava_lang_String_Handler")]
			set {
				// Creates a Java string local reference; a null value yields a null reference,
				// which the Java setter receives as null.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					// Only one argument is passed, so a single stack-allocated slot is enough and
					// needs no freeing.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("SetAllinfo.(Ljava/lang/String;)V", this, __args);
				} finally {
					// Runs even when the Java call throws, so the temporary string reference is
					// always released.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for the IPAddress getter callback, following the same lazy pattern as
		/// Allinfo.
		/// </summary>
		static Delegate cb_GetIPAddress;
#pragma warning disable 0169
		static Delegate GetGetIPAddressHandler ()
		{
			if (cb_GetIPAddress == null)
				cb_GetIPAddress = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetIPAddress);
			return cb_GetIPAddress;
		}

		/// <summary>
		/// Java-to-managed entry for GetIPAddress; converts the managed value to a new Java string
		/// for the caller.
		/// </summary>
		static IntPtr n_GetIPAddress (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Zalrofen.Sdk.Connect.ConnectImpl.SearchPortInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.IPAddress);
		}
#pragma warning restore 0169

		static Delegate cb_SetIPAddress_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetIPAddress_Ljava_lang_String_Handler ()
		{
			if (cb_SetIPAddress_Ljava_lang_String_ == null)
				cb_SetIPAddress_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetIPAddress_Ljava_lang_String_);
			return cb_SetIPAddress_Ljava_lang_String_;
		}

		/// <summary>
		/// Forwards Java's SetIPAddress to the managed setter, so an override sees the value before
		/// it reaches Java.
		/// </summary>
		static void n_SetIPAddress_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_ip_add)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Zalrofen.Sdk.Connect.ConnectImpl.SearchPortInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string? __arg_ip_add = JNIEnv.GetString (native_ip_add, JniHandleOwnership.DoNotTransfer);
			__this.IPAddress = __arg_ip_add;
		}
#pragma warning restore 0169

		/// <summary>
		/// Same round trip as Allinfo, keyed on GetIPAddress and SetIPAddress.
		/// </summary>
		public virtual unsafe string? IPAddress {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zalrofen.sdk.connect.connectImpl']/class[@name='SearchPortInfo']/method[@name='GetIPAddress' and count(parameter)=0]"
			[Register ("GetIPAddress", "()Ljava/lang/String;", "GetGetIPAddressHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("GetIPAddress.()Ljava/lang/String;", this, null);
					// The returned local reference is released by this conversion.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zalrofen.sdk.connect.connectImpl']/class[@name='SearchPortInfo']/method[@name='SetIPAddress' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("SetIPAddress", "(Ljava/lang/String;)V", "GetSetIPAddress_Ljava_lang_String_Handler")]
			set {
				// The temporary Java string is freed in the finally block below, whether or not
				// the call succeeds.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("SetIPAddress.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for the MACAddress getter callback.
		/// </summary>
		static Delegate cb_GetMACAddress;
#pragma warning disable 0169
		static Delegate GetGetMACAddressHandler ()
		{
			if (cb_GetMACAddress == null)
				cb_GetMACAddress = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMACAddress);
			return cb_GetMACAddress;
		}

		/// <summary>
		/// Resolves the managed peer without taking over Java's reference, then returns its
		/// MACAddress as a new Java string.
		/// </summary>
		static IntPtr n_GetMACAddress (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Zalrofen.Sdk.Connect.ConnectImpl.SearchPortInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.MACAddress);
		}
#pragma warning restore 0169

		static Delegate cb_SetMACAddress_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetMACAddress_Ljava_lang_String_Handler ()
		{
			if (cb_SetMACAddress_Ljava_lang_String_ == null)
				cb_SetMACAddress_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMACAddress_Ljava_lang_String_);
			return cb_SetMACAddress_Ljava_lang_String_;
		}

		/// <summary>
		/// A null Java string arrives here as null and is passed on unchanged to the property.
		/// </summary>
		static void n_SetMACAddress_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_mac_add)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Zalrofen.Sdk.Connect.ConnectImpl.SearchPortInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string? __arg_mac_add = JNIEnv.GetString (native_mac_add, JniHandleOwnership.DoNotTransfer);
			__this.MACAddress = __arg_mac_add;
		}
#pragma warning restore 0169

		/// <summary>
		/// Same round trip as Allinfo, keyed on GetMACAddress and SetMACAddress.
		/// </summary>
		public virtual unsafe string? MACAddress {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zalrofen.sdk.connect.connectImpl']/class[@name='SearchPortInfo']/method[@name='GetMACAddress' and count(parameter)=0]"
			[Register ("GetMACAddress", "()Ljava/lang/String;", "GetGetMACAddressHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("GetMACAddress.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zalrofen.sdk.connect.connectImpl']/class[@name='SearchPortInfo']/method[@name='SetMACAddress' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("SetMACAddress", "(Ljava/lang/String;)V", "GetSetMACAddress_Ljava_lang_String_Handler")]
			set {
				// Creates the argument reference that the finally block releases.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("SetMACAddress.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for the PrtName getter callback.
		/// </summary>
		static Delegate cb_GetPrtName;
#pragma warning disable 0169
		static Delegate GetGetPrtNameHandler ()
		{
			if (cb_GetPrtName == null)
				cb_GetPrtName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPrtName);
			return cb_GetPrtName;
		}

		/// <summary>
		/// Java-to-managed entry for GetPrtName; returns the managed value, possibly overridden, as
		/// a new Java string.
		/// </summary>
		static IntPtr n_GetPrtName (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Zalrofen.Sdk.Connect.ConnectImpl.SearchPortInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.PrtName);
		}
#pragma warning restore 0169

		static Delegate cb_SetPrtName_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetPrtName_Ljava_lang_String_Handler ()
		{
			if (cb_SetPrtName_Ljava_lang_String_ == null)
				cb_SetPrtName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPrtName_Ljava_lang_String_);
			return cb_SetPrtName_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the caller's string without taking ownership and assigns it through the virtual
		/// PrtName setter.
		/// </summary>
		static void n_SetPrtName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_prt_name)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Zalrofen.Sdk.Connect.ConnectImpl.SearchPortInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string? __arg_prt_name = JNIEnv.GetString (native_prt_name, JniHandleOwnership.DoNotTransfer);
			__this.PrtName = __arg_prt_name;
		}
#pragma warning restore 0169

		/// <summary>
		/// Same round trip as Allinfo, keyed on GetPrtName and SetPrtName.
		/// </summary>
		public virtual unsafe string? PrtName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zalrofen.sdk.connect.connectImpl']/class[@name='SearchPortInfo']/method[@name='GetPrtName' and count(parameter)=0]"
			[Register ("GetPrtName", "()Ljava/lang/String;", "GetGetPrtNameHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("GetPrtName.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zalrofen.sdk.connect.connectImpl']/class[@name='SearchPortInfo']/method[@name='SetPrtName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("SetPrtName", "(Ljava/lang/String;)V", "GetSetPrtName_Ljava_lang_String_Handler")]
			set {
				// Local reference for the single argument, released in the finally block.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("SetPrtName.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// One table per class, created when the class is initialised. Its class path must match
		/// the one in the Register attribute, because every constructor call, property access and
		/// class_ref lookup above resolves through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zalrofen/sdk/connect/connectImpl/SearchPortInfo", typeof (SearchPortInfo));
	}
}
