/*
 * Wraps a Java object of class android_serialport_api/SerialPort so managed code can open a serial
 * device, read and write it as streams, and close it. The public constructor creates the Java
 * object from a File, a baud rate and flags. InputStream and OutputStream call the Java getters
 * and wrap the returned references as System.IO.Stream, and Close calls the Java close. All of
 * these make their JNI calls through the shared _members table. The cb_ delegates and n_ handlers
 * route Java calls into managed subclasses that override these virtual members.
 */
using System;
using System.IO;
using Android.Runtime;
using Java.Interop;

namespace Android_serialport_api {
	// Metadata.xml XPath class reference: path="/api/package[@name='android_serialport_api']/class[@name='SerialPort']"
	[Register ("android_serialport_api/SerialPort", DoNotGenerateAcw=true)]
	public class SerialPort : global::Java.Lang.Object {
		/// <summary>
		/// Raw JNI handle of the Java class, read from the shared peer table so it matches the
		/// class used for every call.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the runtime this class's member table, so inherited Java.Lang.Object code resolves
		/// methods against android_serialport_api/SerialPort.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Used by the runtime to tell calls on this exact class apart from calls on a managed
		/// subclass when choosing virtual or non-virtual dispatch.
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
		/// Wraps an existing Java reference instead of creating one; transfer decides whether this
		/// wrapper takes over that JNI reference.
		/// </summary>
		protected SerialPort (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='android_serialport_api']/class[@name='SerialPort']/constructor[@name='SerialPort' and count(parameter)=3 and parameter[1][@type='java.io.File'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register (".ctor", "(Ljava/io/File;II)V", "")]
		public unsafe SerialPort (global::Java.IO.File device, int baudrate, int flags) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object is already attached to this wrapper, so no
			// second instance is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Arguments follow the Java signature order (File, int, int); a null device
				// becomes a null Java reference.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((device == null) ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
				__args [1] = new JniArgumentValue (baudrate);
				__args [2] = new JniArgumentValue (flags);
				// Creation is split so SetHandle attaches the new local reference to this wrapper
				// before FinishCreateInstance runs the Java constructor with the same arguments.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/io/File;II)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/io/File;II)V", this, __args);
			} finally {
				// Keeps device reachable until the JNI calls return, so the handle copied into
				// __args stays valid.
				GC.KeepAlive (device);
			}
		}
		/// <summary>
		/// Cached delegate for the Java-to-managed getInputStream route, built once on first
		/// request.
		/// </summary>
		static Delegate cb_getInputStream;
#pragma warning disable 0169
		static Delegate GetGetInputStreamHandler ()
		{
			if (cb_getInputStream == null)
				cb_getInputStream = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetInputStream);
			return cb_getInputStream;
		}

		/// <summary>
		/// Runs when Java calls getInputStream on a managed subclass: finds the existing wrapper
		/// without taking its reference, reads the overridden InputStream and hands it back as a
		/// new local Java reference.
		/// </summary>
		static IntPtr n_GetInputStream (IntPtr jnienv, IntPtr native__this)
		{
			global::Android_serialport_api.SerialPort __this = global::Java.Lang.Object.GetObject<global::Android_serialport_api.SerialPort> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return InputStreamAdapter.ToLocalJniHandle (__this.InputStream);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='android_serialport_api']/class[@name='SerialPort']/method[@name='getInputStream' and count(parameter)=0]"
		public virtual unsafe global::System.IO.Stream InputStream {
			[Register ("getInputStream", "()Ljava/io/InputStream;", "GetGetInputStreamHandler")]
			get {
				const string __id = "getInputStream.()Ljava/io/InputStream;";
				try {
					// The virtual call honours Java-side overrides; InputStreamInvoker takes
					// ownership of the returned local reference and exposes it as a Stream.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.InputStreamInvoker.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getOutputStream;
#pragma warning disable 0169
		static Delegate GetGetOutputStreamHandler ()
		{
			if (cb_getOutputStream == null)
				cb_getOutputStream = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetOutputStream);
			return cb_getOutputStream;
		}

		/// <summary>
		/// Output counterpart of n_GetInputStream, converting the managed Stream back into a local
		/// Java OutputStream reference.
		/// </summary>
		static IntPtr n_GetOutputStream (IntPtr jnienv, IntPtr native__this)
		{
			global::Android_serialport_api.SerialPort __this = global::Java.Lang.Object.GetObject<global::Android_serialport_api.SerialPort> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return OutputStreamAdapter.ToLocalJniHandle (__this.OutputStream);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='android_serialport_api']/class[@name='SerialPort']/method[@name='getOutputStream' and count(parameter)=0]"
		public virtual unsafe global::System.IO.Stream OutputStream {
			[Register ("getOutputStream", "()Ljava/io/OutputStream;", "GetGetOutputStreamHandler")]
			get {
				const string __id = "getOutputStream.()Ljava/io/OutputStream;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// OutputStreamInvoker owns the returned local reference, so writes to the
					// Stream go to the Java OutputStream.
					return global::Android.Runtime.OutputStreamInvoker.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_close;
#pragma warning disable 0169
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Lets Java's close reach a managed override of Close.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Android_serialport_api.SerialPort __this = global::Java.Lang.Object.GetObject<global::Android_serialport_api.SerialPort> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Close ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='android_serialport_api']/class[@name='SerialPort']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler")]
		public virtual unsafe void Close ()
		{
			const string __id = "close.()V";
			try {
				// Calls the Java close with no arguments; no result is converted.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}
		/// <summary>
		/// Single lookup table for this class's JNI class and method IDs, keyed by the Java class
		/// name.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("android_serialport_api/SerialPort", typeof (SerialPort));
	}
}
