/*
 * Wraps the Java class android_wifi_api/SocketSDK. The constructor passes a destination name and
 * port to Java. Members then create and clear a socket, read and write byte arrays, report two
 * connection flags, and expose the Java field socket directly. Each managed call marshals its
 * arguments into JNI values and invokes the Java method virtually by name and signature through
 * the shared _members. It releases any local references in a finally block. The byte-array methods
 * copy contents both ways, so changes made on either side show up in the caller's array. The
 * static n_ callbacks, reached through delegates cached by the handler connectors, forward Java
 * calls to managed overrides.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Android_wifi_api
{
	// Metadata.xml XPath class reference: path="/api/package[@name='android_wifi_api']/class[@name='SocketSDK']"
	[global::Android.Runtime.Register ("android_wifi_api/SocketSDK", DoNotGenerateAcw=true)]
	public partial class SocketSDK : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='android_wifi_api']/class[@name='SocketSDK']/field[@name='socket']"
		[Register ("socket")]
		public global::Java.Net.Socket Socket {
			// Reads the Java instance field itself, by name and type signature, not through a
			// method. TransferLocalRef hands the returned local reference to the wrapper lookup.
			get {
				return global::Java.Lang.Object.GetObject<global::Java.Net.Socket> (_members.InstanceFields.GetObjectValue ("socket.Ljava/net/Socket;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Gets a local handle for the managed Socket and stores it into the Java field.
				// The handle is then deleted. The field keeps the object reachable on the Java
				// side.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("socket.Ljava/net/Socket;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Six cached callback delegates, one per overridable Java method. Each is created lazily
		/// by its connector and kept alive for Java to call.
		/// </summary>
		static Delegate cb_getConnectedToPos;
		static Delegate cb_isConnected;
		static Delegate cb_clearSocket;
		static Delegate cb_createSocket_Ljava_lang_String_I;
		static Delegate cb_read_arrayB;
		static Delegate cb_write_arrayB;
		/// <summary>
		/// JNI class handle of android_wifi_api/SocketSDK, taken from _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java SocketSDK. transfer decides whether the wrapper owns
		/// javaReference.
		/// </summary>
		protected SocketSDK (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='android_wifi_api']/class[@name='SocketSDK']/constructor[@name='SocketSDK' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;I)V", "")]
		public unsafe SocketSDK (string dstName, int dstPort) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means a Java peer exists, so no new Java object is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			// The destination name becomes a local Java string. The finally block deletes it after
			// both StartCreateInstance and FinishCreateInstance have used the same two-slot
			// argument array.
			IntPtr native_dstName = JNIEnv.NewString (dstName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_dstName);
				__args [1] = new JniArgumentValue (dstPort);
				var __id = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;I)V", GetType (), __args);
				// The handle must be adopted before FinishCreateInstance runs the Java
				// "(Ljava/lang/String;I)V" constructor on this object.
				SetHandle (__id.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;I)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_dstName);
			}
		}

		/// <summary>
		/// Connector for the getConnectedToPos callback. It builds the delegate once and then
		/// reuses it.
		/// </summary>
		static Delegate GetGetConnectedToPosHandler ()
		{
			if (cb_getConnectedToPos == null)
				cb_getConnectedToPos = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetConnectedToPos);
			return cb_getConnectedToPos;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides ConnectedToPos. It finds the managed
		/// peer without owning native__this and returns the override's value.
		/// </summary>
		static bool n_GetConnectedToPos (IntPtr jnienv, IntPtr native__this)
		{
			global::Android_wifi_api.SocketSDK __this = global::Java.Lang.Object.GetObject<global::Android_wifi_api.SocketSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ConnectedToPos;
		}

		/// <summary>
		/// Read-only, because only a getter is registered. The Java boolean is returned unchanged.
		/// </summary>
		public virtual unsafe bool ConnectedToPos {
			// Metadata.xml XPath method reference: path="/api/package[@name='android_wifi_api']/class[@name='SocketSDK']/method[@name='getConnectedToPos' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getConnectedToPos", "()Z", "GetGetConnectedToPosHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("getConnectedToPos.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate GetIsConnectedHandler ()
		{
			if (cb_isConnected == null)
				cb_isConnected = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsConnected);
			return cb_isConnected;
		}

		/// <summary>
		/// Forwards a Java isConnected call to the managed override's IsConnected.
		/// </summary>
		static bool n_IsConnected (IntPtr jnienv, IntPtr native__this)
		{
			global::Android_wifi_api.SocketSDK __this = global::Java.Lang.Object.GetObject<global::Android_wifi_api.SocketSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsConnected;
		}

		/// <summary>
		/// Virtual call to the Java isConnected. The result comes straight from Java.
		/// </summary>
		public virtual unsafe bool IsConnected {
			// Metadata.xml XPath method reference: path="/api/package[@name='android_wifi_api']/class[@name='SocketSDK']/method[@name='isConnected' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isConnected", "()Z", "GetIsConnectedHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isConnected.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate GetClearSocketHandler ()
		{
			if (cb_clearSocket == null)
				cb_clearSocket = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_ClearSocket);
			return cb_clearSocket;
		}

		/// <summary>
		/// Forwards a Java clearSocket call to the managed override and returns its boolean result.
		/// </summary>
		static bool n_ClearSocket (IntPtr jnienv, IntPtr native__this)
		{
			global::Android_wifi_api.SocketSDK __this = global::Java.Lang.Object.GetObject<global::Android_wifi_api.SocketSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ClearSocket ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='android_wifi_api']/class[@name='SocketSDK']/method[@name='clearSocket' and count(parameter)=0]"
		[global::Android.Runtime.Register ("clearSocket", "()Z", "GetClearSocketHandler")]
		public virtual unsafe bool ClearSocket ()
		{
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("clearSocket.()Z", this, null);
				return __rm;
			} finally {
			}
		}

		static Delegate GetCreateSocket_Ljava_lang_String_IHandler ()
		{
			if (cb_createSocket_Ljava_lang_String_I == null)
				cb_createSocket_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_Z) n_CreateSocket_Ljava_lang_String_I);
			return cb_createSocket_Ljava_lang_String_I;
		}

		/// <summary>
		/// Converts the Java name argument without taking ownership, then passes it and the port to
		/// the managed override.
		/// </summary>
		static bool n_CreateSocket_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_dstName, int dstPort)
		{
			global::Android_wifi_api.SocketSDK __this = global::Java.Lang.Object.GetObject<global::Android_wifi_api.SocketSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string argDstName = JNIEnv.GetString (native_dstName, JniHandleOwnership.DoNotTransfer)!;
			bool __result = __this.CreateSocket (argDstName, dstPort);
			return __result;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='android_wifi_api']/class[@name='SocketSDK']/method[@name='createSocket' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("createSocket", "(Ljava/lang/String;I)Z", "GetCreateSocket_Ljava_lang_String_IHandler")]
		public virtual unsafe bool CreateSocket (string? dstName, int dstPort)
		{
			// dstName is nullable. It is turned into a local Java string that the finally block
			// deletes whether the Java call returns or throws.
			IntPtr native_dstName = JNIEnv.NewString (dstName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_dstName);
				__args [1] = new JniArgumentValue (dstPort);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("createSocket.(Ljava/lang/String;I)Z", this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_dstName);
			}
		}

		static Delegate GetRead_arrayBHandler ()
		{
			if (cb_read_arrayB == null)
				cb_read_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_Read_arrayB);
			return cb_read_arrayB;
		}

		/// <summary>
		/// GetArray copies the Java array into a new managed one before calling the override. After
		/// the override returns, CopyArray writes the managed bytes back, so bytes it placed in the
		/// buffer reach the Java caller.
		/// </summary>
		static int n_Read_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_buffer)
		{
			global::Android_wifi_api.SocketSDK __this = global::Java.Lang.Object.GetObject<global::Android_wifi_api.SocketSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] buffer = (byte[]?) JNIEnv.GetArray (native_buffer, JniHandleOwnership.DoNotTransfer, typeof (byte));
			int __result = __this.Read (buffer);
			if (buffer != null)
				JNIEnv.CopyArray (buffer, native_buffer);
			return __result;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='android_wifi_api']/class[@name='SocketSDK']/method[@name='read' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("read", "([B)I", "GetRead_arrayBHandler")]
		public virtual unsafe int Read (byte[]? buffer)
		{
			// NewArray copies the managed bytes into a fresh Java byte[] of the same length, so a
			// 512-byte buffer becomes a 512-element Java array. In finally, the Java array's
			// contents are copied back into buffer. The caller therefore sees whatever bytes the
			// Java read stored, and the int return value is passed through from Java.
			IntPtr native_buffer = JNIEnv.NewArray (buffer);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_buffer);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("read.([B)I", this, __args);
				return __rm;
			} finally {
				if (buffer != null) {
					JNIEnv.CopyArray (native_buffer, buffer);
					JNIEnv.DeleteLocalRef (native_buffer);
				}
				// Keeps buffer reachable until the Java call and the copy-back have finished.
				GC.KeepAlive (buffer);
			}
		}

		static Delegate GetWrite_arrayBHandler ()
		{
			if (cb_write_arrayB == null)
				cb_write_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Write_arrayB);
			return cb_write_arrayB;
		}

		/// <summary>
		/// Same copy-in, call and copy-back pattern as n_Read_arrayB, returning the override's
		/// boolean.
		/// </summary>
		static bool n_Write_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_buffer)
		{
			global::Android_wifi_api.SocketSDK __this = global::Java.Lang.Object.GetObject<global::Android_wifi_api.SocketSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] buffer = (byte[]?) JNIEnv.GetArray (native_buffer, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __result = __this.Write (buffer);
			if (buffer != null)
				JNIEnv.CopyArray (buffer, native_buffer);
			return __result;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='android_wifi_api']/class[@name='SocketSDK']/method[@name='write' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("write", "([B)Z", "GetWrite_arrayBHandler")]
		public virtual unsafe bool Write (byte[]? buffer)
		{
			// The bytes are copied into a new Java array for the call. In finally, the Java array
			// is copied back into buffer, so any change the Java method made to the array shows up
			// in the caller's bytes.
			IntPtr native_buffer = JNIEnv.NewArray (buffer);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_buffer);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("write.([B)Z", this, __args);
				return __rm;
			} finally {
				if (buffer != null) {
					JNIEnv.CopyArray (native_buffer, buffer);
					JNIEnv.DeleteLocalRef (native_buffer);
				}
				GC.KeepAlive (buffer);
			}
		}

		/// <summary>
		/// The shared lookup table binding android_wifi_api/SocketSDK to this type. The field
		/// accessors, the constructor and every method resolve through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("android_wifi_api/SocketSDK", typeof (SocketSDK));
	}
}
