/*
 * Wraps the Java class android_wifi_api/WiFiSDKAPI, giving managed code Wi-Fi state, connection
 * details, scan results and saved networks, plus calls to add, connect, disconnect and switch
 * Wi-Fi. Managed code gets instances from the static GetInstance with an Android Context, which
 * wraps the reference returned by the Java static getInstance. Each property or method calls the
 * matching Java method through the shared _members table and converts the result. Java strings
 * become string, java.util.List becomes IList, and objects become their Android.Net.Wifi wrappers.
 * The cb_ delegates and n_ handlers route Java calls back into managed overrides of these virtual
 * members.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Android_wifi_api
{
	// Metadata.xml XPath class reference: path="/api/package[@name='android_wifi_api']/class[@name='WiFiSDKAPI']"
	[global::Android.Runtime.Register ("android_wifi_api/WiFiSDKAPI", DoNotGenerateAcw=true)]
	public class WiFiSDKAPI : global::Java.Lang.Object {
	 /// <summary>
	 /// Only wraps an existing Java reference; with no public constructor, new wrappers come from
	 /// GetInstance or from the runtime.
	 /// </summary>
	 protected WiFiSDKAPI (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
	  {
	  }

	 /// <summary>
	 /// Raw JNI handle of the Java class, taken from _members so it always agrees with the class
	 /// used for method lookups.
	 /// </summary>
	 internal static new IntPtr class_ref {
	  get {
	   return _members.JniPeerType.PeerReference.Handle;
	  }
	 }

	 /// <summary>
	 /// Gives inherited Java.Lang.Object code this class's member table, so its calls resolve
	 /// against android_wifi_api/WiFiSDKAPI.
	 /// </summary>
	 [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	 [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	 public override global::Java.Interop.JniPeerMembers JniPeerMembers {
	  get {
	   return _members;
	  }
	 }

	 /// <summary>
	 /// The runtime compares against this class handle to decide whether a call targets this class
	 /// directly or a managed subclass.
	 /// </summary>
	 [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	 [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	 protected override IntPtr ThresholdClass {
	  get { return _members.JniPeerType.PeerReference.Handle; }
	 }

	 /// <summary>
	 /// Managed counterpart of ThresholdClass, naming the managed type that marks where subclass
	 /// dispatch begins.
	 /// </summary>
	 [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	 [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	 protected override global::System.Type ThresholdType {
	  get { return _members.ManagedPeerType; }
	 }
	 // Field with constant value: public static final int WIFI_STATE_DISABLED
	 // Metadata.xml XPath field reference: path="/api/package[@name='android_wifi_api']/class[@name='WiFiSDKAPI']/field[@name='WIFI_STATE_DISABLED']"
	 [Register ("WIFI_STATE_DISABLED")]
	 public const int WifiStateDisabled = (int) 1;

	 // Field with constant value: public static final int WIFI_STATE_DISABLING
	 // Metadata.xml XPath field reference: path="/api/package[@name='android_wifi_api']/class[@name='WiFiSDKAPI']/field[@name='WIFI_STATE_DISABLING']"
	 [Register ("WIFI_STATE_DISABLING")]
	 public const int WifiStateDisabling = (int) 0;

	 // Field with constant value: public static final int WIFI_STATE_ENABLED
	 // Metadata.xml XPath field reference: path="/api/package[@name='android_wifi_api']/class[@name='WiFiSDKAPI']/field[@name='WIFI_STATE_ENABLED']"
	 [Register ("WIFI_STATE_ENABLED")]
	 public const int WifiStateEnabled = (int) 3;

	 // Field with constant value: public static final int WIFI_STATE_ENABLING
	 // Metadata.xml XPath field reference: path="/api/package[@name='android_wifi_api']/class[@name='WiFiSDKAPI']/field[@name='WIFI_STATE_ENABLING']"
	 [Register ("WIFI_STATE_ENABLING")]
	 public const int WifiStateEnabling = (int) 2;

	 // Field with constant value: public static final int WIFI_STATE_UNKNOWN
	 // Metadata.xml XPath field reference: path="/api/package[@name='android_wifi_api']/class[@name='WiFiSDKAPI']/field[@name='WIFI_STATE_UNKNOWN']"
	 [Register ("WIFI_STATE_UNKNOWN")]
	 public const int WifiStateUnknown = (int) 4;
	// Metadata.xml XPath method reference: path="/api/package[@name='android_wifi_api']/class[@name='WiFiSDKAPI']/method[@name='getBSSID' and count(parameter)=0]"
	public virtual unsafe string BSSID {
		// Ties the getter to Java getBSSID with signature ()Ljava/lang/String; and names
		// GetGetBSSIDHandler as the connector used when a managed subclass overrides it.
		[Register ("getBSSID", "()Ljava/lang/String;", "GetGetBSSIDHandler")]
		get {
			// Name plus JNI signature is the key _members uses to find the Java method, so it must
			// match the Register signature exactly.
			const string __id = "getBSSID.()Ljava/lang/String;";
			try {
				// A virtual call, so an override in a Java subclass runs instead of the base
				// getBSSID.
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetString turns the returned java.lang.String into a managed string, taking
				// ownership of the local reference.
				return Android.Runtime.JNIEnv.GetString (__rm.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}

	/// <summary>
	/// Holds the marshalling delegate for getBSSID once it has been built.
	/// </summary>
	static Delegate cb_getBSSID;
#pragma warning disable 0169
	/// <summary>
	/// Builds the delegate on the first request and reuses cb_getBSSID afterwards, so registration
	/// always gets the same instance.
	/// </summary>
	static Delegate GetGetBSSIDHandler ()
	{
		if (cb_getBSSID == null)
			cb_getBSSID = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBSSID);
		return cb_getBSSID;
	}

	/// <summary>
	/// Runs when Java calls getBSSID on a managed subclass: looks up the wrapper without taking the
	/// reference, reads the overridden BSSID and returns it as a new local Java string.
	/// </summary>
	static IntPtr n_GetBSSID (IntPtr jnienv, IntPtr native__this)
	{
		global::Android_wifi_api.WiFiSDKAPI __this = global::Java.Lang.Object.GetObject<global::Android_wifi_api.WiFiSDKAPI> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		return JNIEnv.NewString (__this.BSSID);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='android_wifi_api']/class[@name='WiFiSDKAPI']/method[@name='getConfiguredNetworks' and count(parameter)=0]"
	public virtual unsafe global::System.Collections.Generic.IList<global::Android.Net.Wifi.WifiConfiguration> ConfiguredNetworks {
		[Register ("getConfiguredNetworks", "()Ljava/util/List;", "GetGetConfiguredNetworksHandler")]
		get {
			const string __id = "getConfiguredNetworks.()Ljava/util/List;";
			try {
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// JavaList takes over the returned java.util.List reference and presents it as
				// IList<WifiConfiguration>.
				return global::Android.Runtime.JavaList<global::Android.Net.Wifi.WifiConfiguration>.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}

	static Delegate cb_getConfiguredNetworks;
#pragma warning disable 0169
	/// <summary>
	/// Connector named in the Register attribute of ConfiguredNetworks; builds
	/// cb_getConfiguredNetworks once and reuses it.
	/// </summary>
	static Delegate GetGetConfiguredNetworksHandler ()
	{
		if (cb_getConfiguredNetworks == null)
			cb_getConfiguredNetworks = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetConfiguredNetworks);
		return cb_getConfiguredNetworks;
	}

	static IntPtr n_GetConfiguredNetworks (IntPtr jnienv, IntPtr native__this)
	{
		global::Android_wifi_api.WiFiSDKAPI __this = global::Java.Lang.Object.GetObject<global::Android_wifi_api.WiFiSDKAPI> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		// Converts the managed list from an override back into a local Java List reference for the
		// Java caller.
		return global::Android.Runtime.JavaList<global::Android.Net.Wifi.WifiConfiguration>.ToLocalJniHandle (__this.ConfiguredNetworks);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='android_wifi_api']/class[@name='WiFiSDKAPI']/method[@name='getConnectionInfo' and count(parameter)=0]"
	public virtual unsafe global::Android.Net.Wifi.WifiInfo ConnectionInfo {
		[Register ("getConnectionInfo", "()Landroid/net/wifi/WifiInfo;", "GetGetConnectionInfoHandler")]
		get {
			const string __id = "getConnectionInfo.()Landroid/net/wifi/WifiInfo;";
			try {
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetObject wraps the returned reference as a WifiInfo and takes ownership of the
				// local reference.
				return global::Java.Lang.Object.GetObject<global::Android.Net.Wifi.WifiInfo>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}

	static Delegate cb_getConnectionInfo;
#pragma warning disable 0169
	static Delegate GetGetConnectionInfoHandler ()
	{
		if (cb_getConnectionInfo == null)
			cb_getConnectionInfo = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetConnectionInfo);
		return cb_getConnectionInfo;
	}

	/// <summary>
	/// Java-to-managed route for getConnectionInfo, used when a subclass overrides ConnectionInfo.
	/// </summary>
	static IntPtr n_GetConnectionInfo (IntPtr jnienv, IntPtr native__this)
	{
		global::Android_wifi_api.WiFiSDKAPI __this = global::Java.Lang.Object.GetObject<global::Android_wifi_api.WiFiSDKAPI> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		// Hands the WifiInfo wrapper's Java object back to the caller as a new local reference.
		return JNIEnv.ToLocalJniHandle (__this.ConnectionInfo);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='android_wifi_api']/class[@name='WiFiSDKAPI']/method[@name='getDhcpIPAddress' and count(parameter)=0]"
	public virtual unsafe string DhcpIPAddress {
		[Register ("getDhcpIPAddress", "()Ljava/lang/String;", "GetGetDhcpIPAddressHandler")]
		get {
			const string __id = "getDhcpIPAddress.()Ljava/lang/String;";
			try {
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Same string conversion as BSSID, here for the result of Java getDhcpIPAddress.
				return Android.Runtime.JNIEnv.GetString (__rm.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}

	static Delegate cb_getDhcpIPAddress;
#pragma warning disable 0169
	static Delegate GetGetDhcpIPAddressHandler ()
	{
		if (cb_getDhcpIPAddress == null)
			cb_getDhcpIPAddress = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDhcpIPAddress);
		return cb_getDhcpIPAddress;
	}

	/// <summary>
	/// Java calls to getDhcpIPAddress on a managed subclass land here and receive the override's
	/// string as a new Java string.
	/// </summary>
	static IntPtr n_GetDhcpIPAddress (IntPtr jnienv, IntPtr native__this)
	{
		global::Android_wifi_api.WiFiSDKAPI __this = global::Java.Lang.Object.GetObject<global::Android_wifi_api.WiFiSDKAPI> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		return JNIEnv.NewString (__this.DhcpIPAddress);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='android_wifi_api']/class[@name='WiFiSDKAPI']/method[@name='getIPAddress' and count(parameter)=0]"
	public virtual unsafe string IPAddress {
		[Register ("getIPAddress", "()Ljava/lang/String;", "GetGetIPAddressHandler")]
		get {
			const string __id = "getIPAddress.()Ljava/lang/String;";
			try {
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Converts the java.lang.String from getIPAddress into a managed string and
				// releases the local reference through ownership transfer.
				return Android.Runtime.JNIEnv.GetString(__rm.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}

	static Delegate cb_getIPAddress;
#pragma warning disable 0169
	static Delegate GetGetIPAddressHandler ()
	{
		if (cb_getIPAddress == null)
			cb_getIPAddress = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetIPAddress);
		return cb_getIPAddress;
	}

	/// <summary>
	/// Routes Java getIPAddress calls to a managed IPAddress override.
	/// </summary>
	static IntPtr n_GetIPAddress (IntPtr jnienv, IntPtr native__this)
	{
		global::Android_wifi_api.WiFiSDKAPI __this = global::Java.Lang.Object.GetObject<global::Android_wifi_api.WiFiSDKAPI> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		return JNIEnv.NewString (__this.IPAddress);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='android_wifi_api']/class[@name='WiFiSDKAPI']/method[@name='isWifiEnabled' and count(parameter)=0]"
	public virtual unsafe bool IsWifiEnabled {
		[Register ("isWifiEnabled", "()Z", "GetIsWifiEnabledHandler")]
		get {
			const string __id = "isWifiEnabled.()Z";
			try {
				// A Java boolean comes back directly as bool, so there is no reference to convert
				// or release.
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}
	}

	 static Delegate cb_isWifiEnabled;
#pragma warning disable 0169
	 static Delegate GetIsWifiEnabledHandler ()
	 {
	  if (cb_isWifiEnabled == null)
	   cb_isWifiEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsWifiEnabled);
	  return cb_isWifiEnabled;
	 }

	 /// <summary>
	 /// Returns the override's bool straight to Java; no reference conversion is needed for
	 /// primitives.
	 /// </summary>
	 static bool n_IsWifiEnabled (IntPtr jnienv, IntPtr native__this)
	 {
		  var __this = global::Java.Lang.Object.GetObject<global::Android_wifi_api.WiFiSDKAPI> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		  return __this.IsWifiEnabled;
	 }
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='android_wifi_api']/class[@name='WiFiSDKAPI']/method[@name='getMacAddress' and count(parameter)=0]"
	public virtual unsafe string MacAddress {
		[Register ("getMacAddress", "()Ljava/lang/String;", "GetGetMacAddressHandler")]
		get {
			const string __id = "getMacAddress.()Ljava/lang/String;";
			try {
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Converts the java.lang.String from getMacAddress, taking ownership of the local
				// reference.
				return Android.Runtime.JNIEnv.GetString(__rm.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}

	 static Delegate cb_getMacAddress;
#pragma warning disable 0169
	 static Delegate GetGetMacAddressHandler ()
	 {
	  if (cb_getMacAddress == null)
	   cb_getMacAddress = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMacAddress);
	  return cb_getMacAddress;
	 }

	 /// <summary>
	 /// Sends a managed MacAddress override back to Java as a new local string.
	 /// </summary>
	 static IntPtr n_GetMacAddress (IntPtr jnienv, IntPtr native__this)
	 {
		  var __this = global::Java.Lang.Object.GetObject<global::Android_wifi_api.WiFiSDKAPI> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		  return JNIEnv.NewString (__this.MacAddress);
	 }
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='android_wifi_api']/class[@name='WiFiSDKAPI']/method[@name='getNetworkId' and count(parameter)=0]"
	public virtual unsafe int NetworkId {
		[Register ("getNetworkId", "()I", "GetGetNetworkIdHandler")]
		get {
			const string __id = "getNetworkId.()I";
			try {
				// Primitive int from Java getNetworkId, returned unchanged.
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
		}
	}

	 static Delegate cb_getNetworkId;
#pragma warning disable 0169
	 static Delegate GetGetNetworkIdHandler ()
	 {
	  if (cb_getNetworkId == null)
	   cb_getNetworkId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetNetworkId);
	  return cb_getNetworkId;
	 }

	 /// <summary>
	 /// Returns the overridden NetworkId to Java as a plain int.
	 /// </summary>
	 static int n_GetNetworkId (IntPtr jnienv, IntPtr native__this)
	 {
		  var __this = global::Java.Lang.Object.GetObject<global::Android_wifi_api.WiFiSDKAPI> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		  return __this.NetworkId;
	 }
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='android_wifi_api']/class[@name='WiFiSDKAPI']/method[@name='getScanResults' and count(parameter)=0]"
	public virtual unsafe global::System.Collections.Generic.IList<global::Android.Net.Wifi.ScanResult> ScanResults {
		[Register ("getScanResults", "()Ljava/util/List;", "GetGetScanResultsHandler")]
		get {
			const string __id = "getScanResults.()Ljava/util/List;";
			try {
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// JavaList takes over the returned java.util.List reference and presents it as
				// IList<ScanResult>.
				return global::Android.Runtime.JavaList<global::Android.Net.Wifi.ScanResult>.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}

	static Delegate cb_getScanResults;
#pragma warning disable 0169
	static Delegate GetGetScanResultsHandler ()
	{
		if (cb_getScanResults == null)
			cb_getScanResults = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetScanResults);
		return cb_getScanResults;
	}

	/// <summary>
	/// Converts the override's list of ScanResult back into a local Java List reference.
	/// </summary>
	static IntPtr n_GetScanResults (IntPtr jnienv, IntPtr native__this)
	{
		global::Android_wifi_api.WiFiSDKAPI __this = global::Java.Lang.Object.GetObject<global::Android_wifi_api.WiFiSDKAPI> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		return global::Android.Runtime.JavaList<global::Android.Net.Wifi.ScanResult>.ToLocalJniHandle (__this.ScanResults);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='android_wifi_api']/class[@name='WiFiSDKAPI']/method[@name='getWifiState' and count(parameter)=0]"
	public virtual unsafe int WifiState {
		[Register ("getWifiState", "()I", "GetGetWifiStateHandler")]
		get {
			const string __id = "getWifiState.()I";
			try {
				// Raw int from Java getWifiState; compare it with this class's WifiState
				// constants, for example 3 is WifiStateEnabled and 1 is WifiStateDisabled.
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
		}
	}

	 static Delegate cb_getWifiState;
#pragma warning disable 0169
	 static Delegate GetGetWifiStateHandler ()
	 {
	  if (cb_getWifiState == null)
	   cb_getWifiState = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetWifiState);
	  return cb_getWifiState;
	 }

	 /// <summary>
	 /// Returns the overridden WifiState to Java unchanged, so an override should keep to the same
	 /// constant values.
	 /// </summary>
	 static int n_GetWifiState (IntPtr jnienv, IntPtr native__this)
	 {
		  var __this = global::Java.Lang.Object.GetObject<global::Android_wifi_api.WiFiSDKAPI> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		  return __this.WifiState;
	 }
#pragma warning restore 0169

	static Delegate cb_addNetwork_Landroid_net_wifi_WifiConfiguration_;
#pragma warning disable 0169
	static Delegate GetAddNetwork_Landroid_net_wifi_WifiConfiguration_Handler ()
	{
		if (cb_addNetwork_Landroid_net_wifi_WifiConfiguration_ == null)
			cb_addNetwork_Landroid_net_wifi_WifiConfiguration_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_AddNetwork_Landroid_net_wifi_WifiConfiguration_);
		return cb_addNetwork_Landroid_net_wifi_WifiConfiguration_;
	}

	/// <summary>
	/// The Java wifiConfig reference is wrapped with DoNotTransfer because that reference still
	/// belongs to the Java caller.
	/// </summary>
	static bool n_AddNetwork_Landroid_net_wifi_WifiConfiguration_ (IntPtr jnienv, IntPtr native__this, IntPtr native_wifiConfig)
	{
		global::Android_wifi_api.WiFiSDKAPI __this = global::Java.Lang.Object.GetObject<global::Android_wifi_api.WiFiSDKAPI> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		global::Android.Net.Wifi.WifiConfiguration wifiConfig = global::Java.Lang.Object.GetObject<global::Android.Net.Wifi.WifiConfiguration> (native_wifiConfig, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		// The bool from the managed override is returned to Java as the addNetwork result.
		bool __ret = __this.AddNetwork (wifiConfig);
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='android_wifi_api']/class[@name='WiFiSDKAPI']/method[@name='addNetwork' and count(parameter)=1 and parameter[1][@type='android.net.wifi.WifiConfiguration']]"
	[Register ("addNetwork", "(Landroid/net/wifi/WifiConfiguration;)Z", "GetAddNetwork_Landroid_net_wifi_WifiConfiguration_Handler")]
	public virtual unsafe bool AddNetwork (global::Android.Net.Wifi.WifiConfiguration wifiConfig)
	{
		const string __id = "addNetwork.(Landroid/net/wifi/WifiConfiguration;)Z";
		try {
			var __args = stackalloc JniArgumentValue [1];
			// A null wifiConfig is passed as a null Java reference, not rejected here.
			__args [0] = new JniArgumentValue ((wifiConfig == null) ? IntPtr.Zero : ((global::Java.Lang.Object) wifiConfig).Handle);
			// Returns the Java addNetwork result as is.
			bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		} finally {
				// Keeps wifiConfig reachable until the Java call returns, so the handle placed in
				// __args stays valid.
				global::System.GC.KeepAlive (wifiConfig);
		}
	}

	static Delegate cb_connectConfiguredNetwork_I;
#pragma warning disable 0169
	static Delegate GetConnectConfiguredNetwork_IHandler ()
	{
		if (cb_connectConfiguredNetwork_I == null)
			cb_connectConfiguredNetwork_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool>) n_ConnectConfiguredNetwork_I);
		return cb_connectConfiguredNetwork_I;
	}

	/// <summary>
	/// Java's int id arrives as a plain int and goes straight to the managed override.
	/// </summary>
	static bool n_ConnectConfiguredNetwork_I (IntPtr jnienv, IntPtr native__this, int id)
	{
		global::Android_wifi_api.WiFiSDKAPI __this = global::Java.Lang.Object.GetObject<global::Android_wifi_api.WiFiSDKAPI> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		bool __ret = __this.ConnectConfiguredNetwork (id);
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='android_wifi_api']/class[@name='WiFiSDKAPI']/method[@name='connectConfiguredNetwork' and count(parameter)=1 and parameter[1][@type='int']]"
	[Register ("connectConfiguredNetwork", "(I)Z", "GetConnectConfiguredNetwork_IHandler")]
	public virtual unsafe bool ConnectConfiguredNetwork (int id)
	{
		const string __id = "connectConfiguredNetwork.(I)Z";
		try {
			var __args = stackalloc JniArgumentValue [1];
			// id is passed to Java connectConfiguredNetwork unchanged as a Java int.
			__args [0] = new JniArgumentValue (id);
			bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		} finally {
		}
	}

	static Delegate cb_disconnectWifi_I;
#pragma warning disable 0169
	static Delegate GetDisconnectWifi_IHandler ()
	{
		if (cb_disconnectWifi_I == null)
			cb_disconnectWifi_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool>) n_DisconnectWifi_I);
		return cb_disconnectWifi_I;
	}

	/// <summary>
	/// Routes Java disconnectWifi calls, with their netId, into a managed DisconnectWifi override.
	/// </summary>
	static bool n_DisconnectWifi_I (IntPtr jnienv, IntPtr native__this, int netId)
	{
		global::Android_wifi_api.WiFiSDKAPI __this = global::Java.Lang.Object.GetObject<global::Android_wifi_api.WiFiSDKAPI> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		bool __ret = __this.DisconnectWifi (netId);
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='android_wifi_api']/class[@name='WiFiSDKAPI']/method[@name='disconnectWifi' and count(parameter)=1 and parameter[1][@type='int']]"
	[Register ("disconnectWifi", "(I)Z", "GetDisconnectWifi_IHandler")]
	public virtual unsafe bool DisconnectWifi (int netId)
	{
		const string __id = "disconnectWifi.(I)Z";
		try {
			var __args = stackalloc JniArgumentValue [1];
			// netId goes to Java disconnectWifi as a Java int; the bool result is returned
			// unchanged.
			__args [0] = new JniArgumentValue (netId);
			bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		} finally {
		}
	}
	// Metadata.xml XPath method reference: path="/api/package[@name='android_wifi_api']/class[@name='WiFiSDKAPI']/method[@name='getInstance' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
	[Register ("getInstance", "(Landroid/content/Context;)Landroid_wifi_api/WiFiSDKAPI;", "")]
	public static unsafe global::Android_wifi_api.WiFiSDKAPI GetInstance (global::Android.Content.Context context)
	{
		const string __id = "getInstance.(Landroid/content/Context;)Landroid_wifi_api/WiFiSDKAPI;";
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// A static call: it goes through StaticMethods and passes no instance, and a null
			// context becomes a null Java reference.
			global::Java.Interop.JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// GetObject wraps the returned instance as WiFiSDKAPI and takes ownership of the local
			// reference.
			return global::Java.Lang.Object.GetObject<global::Android_wifi_api.WiFiSDKAPI> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		} finally {
				// Keeps context reachable until the static call returns, so its handle in __args
				// stays valid.
				global::System.GC.KeepAlive (context);
		}
	}

	static Delegate cb_setWifiEnabled_Z;
#pragma warning disable 0169
	/// <summary>
	/// Connector named in the Register attribute of SetWifiEnabled; builds cb_setWifiEnabled_Z once
	/// and reuses it.
	/// </summary>
	static Delegate GetSetWifiEnabled_ZHandler ()
	{
		if (cb_setWifiEnabled_Z == null)
			cb_setWifiEnabled_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, bool>) n_SetWifiEnabled_Z);
		return cb_setWifiEnabled_Z;
	}

	/// <summary>
	/// Passes Java's boolean to a managed SetWifiEnabled override and returns the override's bool.
	/// </summary>
	static bool n_SetWifiEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
	{
		global::Android_wifi_api.WiFiSDKAPI __this = global::Java.Lang.Object.GetObject<global::Android_wifi_api.WiFiSDKAPI> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		bool __ret = __this.SetWifiEnabled (enabled);
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='android_wifi_api']/class[@name='WiFiSDKAPI']/method[@name='setWifiEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
	[Register ("setWifiEnabled", "(Z)Z", "GetSetWifiEnabled_ZHandler")]
	public virtual unsafe bool SetWifiEnabled (bool enabled)
	{
		const string __id = "setWifiEnabled.(Z)Z";
		try {
			var __args = stackalloc JniArgumentValue [1];
			// enabled is sent to Java setWifiEnabled as a Java boolean, and the Java result is
			// returned unchanged.
			__args [0] = new JniArgumentValue (enabled);
			bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		} finally {
		}
	}

	/// <summary>
	/// Single table of JNI class and method IDs for android_wifi_api/WiFiSDKAPI, shared by all
	/// instances; every Java call above goes through it.
	/// </summary>
	static readonly JniPeerMembers _members =  new XAPeerMembers ("android_wifi_api/WiFiSDKAPI", typeof (WiFiSDKAPI));
	}
}
