/*
 * Wraps the Java class android_wifi_api/SearchPortInfo so managed code can use it as an object
 * with four string properties, each backed by a Java getter and setter pair. A managed getter
 * invokes the Java getter and converts the returned Java string. A managed setter builds a Java
 * string, passes it to the Java setter and then releases its local handle. The static n_ methods
 * run the other way: when a managed subclass overrides a property, Java calls reach them through
 * delegates that the Get...Handler connectors cache, and they forward to the managed override. All
 * calls resolve through the shared static _members, keyed by Java name and signature.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Android_wifi_api
{
	// Metadata.xml XPath class reference: path="/api/package[@name='android_wifi_api']/class[@name='SearchPortInfo']"
	[global::Android.Runtime.Register ("android_wifi_api/SearchPortInfo", DoNotGenerateAcw=true)]
	public partial class SearchPortInfo : global::Java.Lang.Object {
		/// <summary>
		/// Each of the eight fields caches the delegate for one Java-to-managed callback. It stays
		/// null until its connector is first asked for it. Holding the delegate in a static field
		/// keeps it from being collected while Java can still call through it.
		/// </summary>
		static Delegate cb_GetAllinfo;
		static Delegate cb_SetAllinfo_Ljava_lang_String_;
		static Delegate cb_GetIPAddress;
		static Delegate cb_SetIPAddress_Ljava_lang_String_;
		static Delegate cb_GetMACAddress;
		static Delegate cb_SetMACAddress_Ljava_lang_String_;
		static Delegate cb_GetPrtName;
		static Delegate cb_SetPrtName_Ljava_lang_String_;
		/// <summary>
		/// Returns the JNI class handle of android_wifi_api/SearchPortInfo, taken from _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object the same shared _members that every accessor in this
		/// class uses.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports this binding's Java class to the base class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports this binding's managed type to the base class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object. transfer says whether this wrapper takes ownership of
		/// javaReference or leaves it with the caller.
		/// </summary>
		protected SearchPortInfo (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='android_wifi_api']/class[@name='SearchPortInfo']/constructor[@name='SearchPortInfo' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe SearchPortInfo () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object is already attached, for example when Java
			// created it first. Returning here avoids creating a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Passing the runtime type lets a managed subclass get its own Java class.
				// SetHandle must adopt the new reference before FinishCreateInstance runs the Java
				// "()V" constructor, so that this already refers to the Java object.
				var __id = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__id.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Connector named in the Register attribute on the Allinfo getter. It builds the callback
		/// delegate on first use and returns the cached one after that.
		/// </summary>
		static Delegate GetGetAllinfoHandler ()
		{
			if (cb_GetAllinfo == null)
				cb_GetAllinfo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAllinfo);
			return cb_GetAllinfo;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides Allinfo. It looks up the managed peer
		/// without taking ownership of native__this, reads the property, and returns a new Java
		/// string reference to the caller.
		/// </summary>
		static IntPtr n_GetAllinfo (IntPtr jnienv, IntPtr native__this)
		{
			global::Android_wifi_api.SearchPortInfo __this = global::Java.Lang.Object.GetObject<global::Android_wifi_api.SearchPortInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Allinfo);
		}

		static Delegate GetSetAllinfo_Ljava_lang_String_Handler ()
		{
			if (cb_SetAllinfo_Ljava_lang_String_ == null)
				cb_SetAllinfo_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetAllinfo_Ljava_lang_String_);
			return cb_SetAllinfo_Ljava_lang_String_;
		}

		/// <summary>
		/// The incoming string handle still belongs to Java, so it is read with DoNotTransfer. The
		/// ! only silences the nullable warning and adds no check.
		/// </summary>
		static void n_SetAllinfo_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_all_info)
		{
			global::Android_wifi_api.SearchPortInfo __this = global::Java.Lang.Object.GetObject<global::Android_wifi_api.SearchPortInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string argAll_info = JNIEnv.GetString (native_all_info, JniHandleOwnership.DoNotTransfer)!;
			__this.Allinfo = argAll_info;
		}

		/// <summary>
		/// Both accessors are virtual so a subclass can override them. Java-side calls then reach
		/// the override through the n_ callbacks above.
		/// </summary>
		public virtual unsafe string Allinfo {
			// Metadata.xml XPath method reference: path="/api/package[@name='android_wifi_api']/class[@name='SearchPortInfo']/method[@name='GetAllinfo' and count(parameter)=0]"
			[global::Android.Runtime.Register ("GetAllinfo", "()Ljava/lang/String;", "GetGetAllinfoHandler")]
			get {
				try {
					// The method is found by the "name.signature" key and invoked virtually, so an
					// override on the Java side runs. TransferLocalRef lets GetString release the
					// returned local reference after converting it.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("GetAllinfo.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("SetAllinfo", "(Ljava/lang/String;)V", "GetSetAllinfo_Ljava_lang_String_Handler")]
			set {
				// Creates a local Java string for the argument. The finally block deletes that
				// handle even if the call throws. This drops only the local handle, not anything
				// the Java setter stored.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					// A one-slot argument array on the stack. It lives only until the setter
					// returns, so no heap allocation is needed.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("SetAllinfo.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Same connector pattern as for Allinfo, for the IPAddress getter.
		/// </summary>
		static Delegate GetGetIPAddressHandler ()
		{
			if (cb_GetIPAddress == null)
				cb_GetIPAddress = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetIPAddress);
			return cb_GetIPAddress;
		}

		/// <summary>
		/// Forwards a Java call on GetIPAddress to the managed override and returns its value as a
		/// new Java string.
		/// </summary>
		static IntPtr n_GetIPAddress (IntPtr jnienv, IntPtr native__this)
		{
			global::Android_wifi_api.SearchPortInfo __this = global::Java.Lang.Object.GetObject<global::Android_wifi_api.SearchPortInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.IPAddress);
		}

		static Delegate GetSetIPAddress_Ljava_lang_String_Handler ()
		{
			if (cb_SetIPAddress_Ljava_lang_String_ == null)
				cb_SetIPAddress_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetIPAddress_Ljava_lang_String_);
			return cb_SetIPAddress_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java string argument without owning it and assigns it to the managed
		/// IPAddress property.
		/// </summary>
		static void n_SetIPAddress_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_ip_add)
		{
			global::Android_wifi_api.SearchPortInfo __this = global::Java.Lang.Object.GetObject<global::Android_wifi_api.SearchPortInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string argIp_add = JNIEnv.GetString (native_ip_add, JniHandleOwnership.DoNotTransfer)!;
			__this.IPAddress = argIp_add;
		}

		public virtual unsafe string IPAddress {
			// Metadata.xml XPath method reference: path="/api/package[@name='android_wifi_api']/class[@name='SearchPortInfo']/method[@name='GetIPAddress' and count(parameter)=0]"
			[global::Android.Runtime.Register ("GetIPAddress", "()Ljava/lang/String;", "GetGetIPAddressHandler")]
			get {
				try {
					// Calls the Java GetIPAddress virtually and converts the result, releasing the
					// returned local reference.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("GetIPAddress.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("SetIPAddress", "(Ljava/lang/String;)V", "GetSetIPAddress_Ljava_lang_String_Handler")]
			set {
				// Passes the value as a temporary Java string, which is deleted after the Java
				// setter returns.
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
		/// Caches the delegate for the MACAddress getter callback.
		/// </summary>
		static Delegate GetGetMACAddressHandler ()
		{
			if (cb_GetMACAddress == null)
				cb_GetMACAddress = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMACAddress);
			return cb_GetMACAddress;
		}

		static IntPtr n_GetMACAddress (IntPtr jnienv, IntPtr native__this)
		{
			global::Android_wifi_api.SearchPortInfo __this = global::Java.Lang.Object.GetObject<global::Android_wifi_api.SearchPortInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the managed override's value as a new Java string.
			return JNIEnv.NewString (__this.MACAddress);
		}

		static Delegate GetSetMACAddress_Ljava_lang_String_Handler ()
		{
			if (cb_SetMACAddress_Ljava_lang_String_ == null)
				cb_SetMACAddress_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetMACAddress_Ljava_lang_String_);
			return cb_SetMACAddress_Ljava_lang_String_;
		}

		static void n_SetMACAddress_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_mac_add)
		{
			global::Android_wifi_api.SearchPortInfo __this = global::Java.Lang.Object.GetObject<global::Android_wifi_api.SearchPortInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The argument handle stays owned by Java, hence DoNotTransfer.
			string argMac_add = JNIEnv.GetString (native_mac_add, JniHandleOwnership.DoNotTransfer)!;
			__this.MACAddress = argMac_add;
		}

		public virtual unsafe string MACAddress {
			// Metadata.xml XPath method reference: path="/api/package[@name='android_wifi_api']/class[@name='SearchPortInfo']/method[@name='GetMACAddress' and count(parameter)=0]"
			[global::Android.Runtime.Register ("GetMACAddress", "()Ljava/lang/String;", "GetGetMACAddressHandler")]
			get {
				try {
					// Virtual call to GetMACAddress. TransferLocalRef hands the returned local
					// reference to GetString for release.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("GetMACAddress.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("SetMACAddress", "(Ljava/lang/String;)V", "GetSetMACAddress_Ljava_lang_String_Handler")]
			set {
				// The local string handle is deleted in finally, after SetMACAddress returns.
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
		/// Caches the delegate for the PrtName getter callback.
		/// </summary>
		static Delegate GetGetPrtNameHandler ()
		{
			if (cb_GetPrtName == null)
				cb_GetPrtName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPrtName);
			return cb_GetPrtName;
		}

		static IntPtr n_GetPrtName (IntPtr jnienv, IntPtr native__this)
		{
			global::Android_wifi_api.SearchPortInfo __this = global::Java.Lang.Object.GetObject<global::Android_wifi_api.SearchPortInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the managed override's PrtName as a new Java string.
			return JNIEnv.NewString (__this.PrtName);
		}

		static Delegate GetSetPrtName_Ljava_lang_String_Handler ()
		{
			if (cb_SetPrtName_Ljava_lang_String_ == null)
				cb_SetPrtName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetPrtName_Ljava_lang_String_);
			return cb_SetPrtName_Ljava_lang_String_;
		}

		static void n_SetPrtName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_prt_name)
		{
			global::Android_wifi_api.SearchPortInfo __this = global::Java.Lang.Object.GetObject<global::Android_wifi_api.SearchPortInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the Java string argument without taking ownership, then assigns it to the
			// managed PrtName.
			string argPrt_name = JNIEnv.GetString (native_prt_name, JniHandleOwnership.DoNotTransfer)!;
			__this.PrtName = argPrt_name;
		}

		public virtual unsafe string PrtName {
			// Metadata.xml XPath method reference: path="/api/package[@name='android_wifi_api']/class[@name='SearchPortInfo']/method[@name='GetPrtName' and count(parameter)=0]"
			[global::Android.Runtime.Register ("GetPrtName", "()Ljava/lang/String;", "GetGetPrtNameHandler")]
			get {
				try {
					// Virtual call to GetPrtName, converted and released through TransferLocalRef.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("GetPrtName.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("SetPrtName", "(Ljava/lang/String;)V", "GetSetPrtName_Ljava_lang_String_Handler")]
			set {
				// Temporary Java string for the argument, deleted in finally once SetPrtName
				// returns.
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
		/// The shared lookup table for the class, binding the JNI name
		/// android_wifi_api/SearchPortInfo to this managed type. Every constructor, property and
		/// callback resolves Java members through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("android_wifi_api/SearchPortInfo", typeof (SearchPortInfo));
	}
}
