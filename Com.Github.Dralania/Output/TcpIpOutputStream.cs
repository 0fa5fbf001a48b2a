/*
 * Managed wrapper for the Java class TcpIpOutputStream, a PipedOutputStream subclass built from a
 * host string and an optional port. Both constructors follow the same order: return early if a
 * handle is already bound, convert the host to a JNI string, create the Java object, take its
 * handle, finish construction, and delete the temporary string. All calls go through _members by
 * name and signature. SetUncaughtException forwards calls to Java, and the cached n_ callback
 * routes Java-side calls back into the managed virtual method.
 */
using Android.Runtime;
using System;
using Java.Interop;
using Java.Lang;

namespace Com.Github.Dralania.Output {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.github.dralania.output']/class[@name='TcpIpOutputStream']"
	[global::Android.Runtime.Register ("com/github/dralania/output/TcpIpOutputStream", DoNotGenerateAcw=true)]
	public partial class TcpIpOutputStream : global::Java.IO.PipedOutputStream {
		/// <summary>
		/// Returns this class's own JNI handle, hiding the one inherited from PipedOutputStream.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when a Java object already exists; transfer decides whether this wrapper owns the
		/// passed reference.
		/// </summary>
		protected TcpIpOutputStream (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe TcpIpOutputStream (string? host) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// An existing handle means the Java object is already bound, so construction stops
			// here.
			if (Handle != IntPtr.Zero)
				return;
			// The Java constructor receives a JNI local string reference, and that reference must
			// be deleted afterwards.
			IntPtr native_host = JNIEnv.NewString (host); 
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_host);
				// The signature string chooses the one-argument Java constructor. GetType() lets a
				// managed subclass be created as its own type.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				// Runs even when creation throws, so the local string reference is always freed.
				// The Java object's own reference is separate from it.
				JNIEnv.DeleteLocalRef (native_host);
			}
		}

		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;I)V", "")]
		public unsafe TcpIpOutputStream (string? host, int port) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;
			IntPtr native_host = JNIEnv.NewString (host); 
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_host);
				// The port is passed unchanged as a Java int; no range check happens on this side.
				__args [1] = new JniArgumentValue (port);
				// The signature (Ljava/lang/String;I)V picks the host-and-port Java constructor
				// over the host-only one.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;I)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;I)V", this, __args);
			} finally {
				// Frees the temporary host string whether or not construction succeeded.
				JNIEnv.DeleteLocalRef (native_host);
			}
		}

		static Delegate? cb_setUncaughtException_Ljava_lang_Thread_UncaughtExceptionHandler_;
#pragma warning disable 0169
		/// <summary>
		/// Named in SetUncaughtException's Register attribute. The delegate is created on first
		/// request and cached in the field above.
		/// </summary>
		static Delegate GetSetUncaughtException_Ljava_lang_Thread_UncaughtExceptionHandler_Handler ()
		{
			if (cb_setUncaughtException_Ljava_lang_Thread_UncaughtExceptionHandler_ == null)
				cb_setUncaughtException_Ljava_lang_Thread_UncaughtExceptionHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetUncaughtException_Ljava_lang_Thread_UncaughtExceptionHandler_);
			return cb_setUncaughtException_Ljava_lang_Thread_UncaughtExceptionHandler_;
		}

		static void n_SetUncaughtException_Ljava_lang_Thread_UncaughtExceptionHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_uncaughtException)
		{
			// DoNotTransfer is used because the caller on the Java side keeps ownership of both
			// references.
			var __this = global::Java.Lang.Object.GetObject<Com.Github.Dralania.Output.TcpIpOutputStream> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var uncaughtException = global::Java.Lang.Object.GetObject<global::Java.Lang.Thread.IUncaughtExceptionHandler> (native_uncaughtException, JniHandleOwnership.DoNotTransfer)!;
			// Dispatches virtually, so a managed subclass override handles calls that originate in
			// Java.
			__this.SetUncaughtException (uncaughtException);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.output']/class[@name='TcpIpOutputStream']/method[@name='setUncaughtException' and count(parameter)=1 and parameter[1][@type='java.lang.Thread.UncaughtExceptionHandler']]"
		[global::Android.Runtime.Register ("setUncaughtException", "(Ljava/lang/Thread$UncaughtExceptionHandler;)V", "GetSetUncaughtException_Ljava_lang_Thread_UncaughtExceptionHandler_Handler")]
		public virtual unsafe void SetUncaughtException (global::Java.Lang.Thread.IUncaughtExceptionHandler? uncaughtException)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null handler is sent as a null reference; otherwise its Java handle is passed,
				// which requires a Java.Lang.Object.
				__args [0] = new JniArgumentValue ((uncaughtException == null) ? IntPtr.Zero : ((global::Java.Lang.Object) uncaughtException).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setUncaughtException.(Ljava/lang/Thread$UncaughtExceptionHandler;)V", this, __args);
			} finally {
				// Prevents the handler from being collected before the Java call finishes using
				// its reference.
				GC.KeepAlive (uncaughtException);
			}
		}

		/// <summary>
		/// Binds this type to its JNI class name. Every member above finds its Java method through
		/// this table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/github/dralania/output/TcpIpOutputStream", typeof (TcpIpOutputStream));
	}
}
