/*
 * Managed wrapper for the Java class PrinterOutputStream, a PipedOutputStream subclass. Every
 * member reaches Java through the static _members table, which is keyed by the JNI class name and
 * resolves methods from name-plus-signature strings. The public constructor creates and binds a
 * new Java object. GetListPrintServicesNames is a static call that returns a string array.
 * SetUncaughtException forwards calls to Java, and the n_ callback lets Java-side calls come back
 * into the managed virtual method.
 */
using Android.Runtime;
using System;
using Java.Interop;
using Java.Lang;

namespace Com.Github.Dralania.Output {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.github.dralania.output']/class[@name='PrinterOutputStream']"
	[global::Android.Runtime.Register ("com/github/dralania/output/PrinterOutputStream", DoNotGenerateAcw=true)]
	public partial class PrinterOutputStream : global::Java.IO.PipedOutputStream {
		/// <summary>
		/// Hides the base class_ref, so this type yields its own JNI class handle.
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
		/// Wraps an existing Java object; transfer states whether this wrapper takes over the given
		/// reference.
		/// </summary>
		protected PrinterOutputStream (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe PrinterOutputStream () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java instance is already bound to this object, so no second
			// one is created.
			if (Handle != IntPtr.Zero)
				return;
			try {
				// The object is created for GetType() rather than this class, so a managed
				// subclass is created as its own type. SetHandle takes the local reference before
				// FinishCreateInstance completes construction.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.output']/class[@name='PrinterOutputStream']/method[@name='getListPrintServicesNames' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getListPrintServicesNames", "()[Ljava/lang/String;", "")]
		public static unsafe string[] GetListPrintServicesNames ()
		{
			try {
				// The returned local reference is handed to GetArray with TransferLocalRef, so
				// GetArray becomes responsible for releasing it while it copies the elements into
				// a string[].
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getListPrintServicesNames.()[Ljava/lang/String;", null);
				return (string[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (string));
			} finally {
			}
		}

		static Delegate? cb_setUncaughtException_Ljava_lang_Thread_UncaughtExceptionHandler_;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on SetUncaughtException names this method. It builds the
		/// JNI-callable delegate once and caches it, so later registrations reuse the same
		/// delegate.
		/// </summary>
		static Delegate GetSetUncaughtException_Ljava_lang_Thread_UncaughtExceptionHandler_Handler ()
		{
			if (cb_setUncaughtException_Ljava_lang_Thread_UncaughtExceptionHandler_ == null)
				cb_setUncaughtException_Ljava_lang_Thread_UncaughtExceptionHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetUncaughtException_Ljava_lang_Thread_UncaughtExceptionHandler_);
			return cb_setUncaughtException_Ljava_lang_Thread_UncaughtExceptionHandler_;
		}

		static void n_SetUncaughtException_Ljava_lang_Thread_UncaughtExceptionHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_uncaughtException)
		{
			// Both handles are wrapped with DoNotTransfer because the references belong to the
			// Java caller.
			var __this = global::Java.Lang.Object.GetObject<Com.Github.Dralania.Output.PrinterOutputStream> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var uncaughtException = global::Java.Lang.Object.GetObject<global::Java.Lang.Thread.IUncaughtExceptionHandler> (native_uncaughtException, JniHandleOwnership.DoNotTransfer)!;
			// Calling through the virtual method means a managed override runs even when the call
			// starts in Java.
			__this.SetUncaughtException (uncaughtException);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.output']/class[@name='PrinterOutputStream']/method[@name='setUncaughtException' and count(parameter)=1 and parameter[1][@type='java.lang.Thread.UncaughtExceptionHandler']]"
		[global::Android.Runtime.Register ("setUncaughtException", "(Ljava/lang/Thread$UncaughtExceptionHandler;)V", "GetSetUncaughtException_Ljava_lang_Thread_UncaughtExceptionHandler_Handler")]
		public virtual unsafe void SetUncaughtException (global::Java.Lang.Thread.IUncaughtExceptionHandler? uncaughtException)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null handler becomes a null JNI reference. Any other handler must be a
				// Java.Lang.Object for the cast to succeed.
				__args [0] = new JniArgumentValue ((uncaughtException == null) ? IntPtr.Zero : ((global::Java.Lang.Object) uncaughtException).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setUncaughtException.(Ljava/lang/Thread$UncaughtExceptionHandler;)V", this, __args);
			} finally {
				// Keeps the handler reachable until the JNI call returns, so its Java reference
				// cannot be collected during the call.
				GC.KeepAlive (uncaughtException);
			}
		}

		/// <summary>
		/// Ties the JNI class name to this managed type. The static initializer runs before any
		/// member above reads _members.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/github/dralania/output/PrinterOutputStream", typeof (PrinterOutputStream));
	}
}
