/*
 * Lets C# code drive a Java printer-command writer. Each public member packs its arguments into
 * JNI values, calls the matching Java constructor, method or field through the shared _members
 * cache, and wraps the Java result back into a managed object. Most methods return an EscPos, so
 * calls such as InitializePrinter, Write, Feed and Cut can be chained. The static cb_ delegates
 * and n_ methods carry calls the other way: Java calls them when a managed subclass overrides a
 * registered member, and they convert the JNI arguments and call the C# override. Three nested
 * sealed classes bind the Java enums taken as arguments, and InterfaceConsts mirrors four byte
 * constants.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Github.Dralania.Escpos {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos']"
	[global::Android.Runtime.Register ("com/github/dralania/escpos/EscPos", DoNotGenerateAcw=true)]
	public class EscPos : global::Java.Lang.Object, global::Com.Github.Dralania.Escpos.IEscPosConst, global::Java.IO.ICloseable, global::Java.IO.IFlushable {
		/// <summary>
		/// _members caches the JNI class reference plus every method and field ID, looked up by the
		/// signature strings in each __id constant. Every constructor, method and property of
		/// EscPos goes through it, so the class name string here must match the Java type exactly
		/// or every lookup fails at run time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/github/dralania/escpos/EscPos", typeof (EscPos));

		/// <summary>
		/// Exposes the raw JNI class handle held by the same cache, for internal code that needs
		/// the jclass itself rather than a call routed through _members.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this class's own _members lets the Java.Lang.Object base resolve members
		/// against the EscPos cache instead of a base type's cache.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the Java.Lang.Object machinery this binding's Java
		/// class and managed type. Comparing them with an instance's runtime type tells a plain
		/// EscPos from a managed subclass, which decides whether an Invoke call dispatches
		/// virtually through Java or calls the EscPos Java method directly.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returns the managed type registered with _members, which is typeof(EscPos), not the
		/// runtime type of the instance being called.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists: javaReference is its JNI handle and transfer
		/// says whether this wrapper takes over releasing that reference. The runtime uses it when
		/// a Java EscPos reaches C# without a managed peer, for example as the value returned by
		/// Cut or Write.
		/// </summary>
		protected EscPos (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "(Ljava/io/OutputStream;)V", "")]
		public unsafe EscPos (global::System.IO.Stream outputStream) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Builds a new Java object that writes to outputStream. The signature in __id selects
			// the Java constructor taking a single java.io.OutputStream and has to match that
			// parameter list exactly.
			const string __id = "(Ljava/io/OutputStream;)V";

			// A nonzero Handle means a Java peer already exists, as when Java itself constructed a
			// managed subclass and is now running its C# constructor; creating a second Java
			// object here would replace that peer, so the constructor stops.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The managed Stream is wrapped in a Java OutputStream adapter and passed as a new
			// local reference; writes Java makes to that adapter land in this Stream.
			IntPtr native_outputStream = global::Android.Runtime.OutputStreamAdapter.ToLocalJniHandle (outputStream);
			try {
				// stackalloc puts the one-element argument block on the stack; it stays valid
				// until this constructor returns, which covers both creation steps below.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_outputStream);
				// StartCreateInstance allocates the Java object. Passing GetType() rather than
				// typeof(EscPos) lets a managed subclass get an instance of its own Java wrapper
				// class instead of a plain EscPos.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// SetHandle binds the new Java object to this wrapper before the Java constructor
				// runs, so a callback into an overridden member during construction already finds
				// the managed peer. TransferLocalRef hands the local reference to the wrapper,
				// which converts it and releases the original.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// FinishCreateInstance runs the Java constructor with the adapter argument,
				// completing the two-step creation started above.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// The adapter's local reference is deleted whether construction succeeded or
				// threw. Deleting a local reference does not affect any reference the Java object
				// stored in its own fields.
				JNIEnv.DeleteLocalRef (native_outputStream);
				// KeepAlive keeps outputStream reachable up to this point, so it cannot be
				// collected while the Java constructor may still be writing through the adapter.
				GC.KeepAlive (outputStream);
			}
		}

		/// <summary>
		/// Caches the marshalling delegate for Java-to-C# calls of getDefaultCharsetName; it starts
		/// null and is filled on first request.
		/// </summary>
		static Delegate cb_getDefaultCharsetName;
		/// <summary>
		/// Named in the Register attribute of DefaultCharsetName, this handler is asked for when a
		/// managed subclass overrides the property, so Java can route its calls to the override.
		/// The null check makes creation lazy; two threads racing here at worst build two
		/// equivalent delegates and keep the last one.
		/// </summary>
		static Delegate GetGetDefaultCharsetNameHandler ()
		{
			if (cb_getDefaultCharsetName == null)
				cb_getDefaultCharsetName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDefaultCharsetName);
			return cb_getDefaultCharsetName;
		}

		/// <summary>
		/// Called from Java: finds the managed peer for native__this without taking ownership of
		/// Java's reference, reads the possibly overridden property, and returns a new Java string
		/// as a local reference for the Java caller.
		/// </summary>
		static IntPtr n_GetDefaultCharsetName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Dralania.Escpos.EscPos __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.DefaultCharsetName);
		}

		public virtual unsafe string DefaultCharsetName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos']/method[@name='getDefaultCharsetName' and count(parameter)=0]"
			[Register ("getDefaultCharsetName", "()Ljava/lang/String;", "GetGetDefaultCharsetNameHandler")]
			get {
				// Reads the Java getter on every access; nothing is cached on the managed side, so
				// the value always reflects the Java object's current state.
				const string __id = "getDefaultCharsetName.()Ljava/lang/String;";
				try {
					// The null argument block matches a method with no parameters. For a plain
					// EscPos the call dispatches virtually in Java; for a managed subclass it
					// targets the EscPos Java method, so an override that calls base does not loop
					// back into itself.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetString copies the Java string into a managed string and, because of
					// TransferLocalRef, frees the local reference afterwards; a Java null gives a
					// C# null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the Java getOutputStream callback, created on first use by the
		/// handler below.
		/// </summary>
		static Delegate cb_getOutputStream;
		/// <summary>
		/// Handler named in the Register attribute of OutputStream; it wraps n_GetOutputStream in a
		/// delegate only once and returns the cached one afterwards.
		/// </summary>
		static Delegate GetGetOutputStreamHandler ()
		{
			if (cb_getOutputStream == null)
				cb_getOutputStream = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetOutputStream);
			return cb_getOutputStream;
		}

		/// <summary>
		/// Java-side entry for getOutputStream on managed subclasses: the Stream the override
		/// returns is turned back into a Java OutputStream through the same adapter the constructor
		/// uses.
		/// </summary>
		static IntPtr n_GetOutputStream (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Dralania.Escpos.EscPos __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.OutputStreamAdapter.ToLocalJniHandle (__this.OutputStream);
		}

		public virtual unsafe global::System.IO.Stream OutputStream {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos']/method[@name='getOutputStream' and count(parameter)=0]"
			[Register ("getOutputStream", "()Ljava/io/OutputStream;", "GetGetOutputStreamHandler")]
			get {
				// Returns a managed view of whatever java.io.OutputStream the Java object
				// currently reports; it need not be the same Stream object that was passed to the
				// constructor or to SetOutputStream.
				const string __id = "getOutputStream.()Ljava/io/OutputStream;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// OutputStreamInvoker wraps the Java stream as a System.IO.Stream and, with
					// TransferLocalRef, takes over the local reference returned by the call.
					return global::Android.Runtime.OutputStreamInvoker.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the Java getStyle callback; null until GetGetStyleHandler first
		/// runs.
		/// </summary>
		static Delegate cb_getStyle;
		/// <summary>
		/// Handler named in the Register attribute of Style; it lets Java reach an overriding Style
		/// property on a managed subclass.
		/// </summary>
		static Delegate GetGetStyleHandler ()
		{
			if (cb_getStyle == null)
				cb_getStyle = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetStyle);
			return cb_getStyle;
		}

		/// <summary>
		/// Java-side entry for getStyle: ToLocalJniHandle gives Java a new local reference to the
		/// Style the managed property returns, or a null reference if that property returns null.
		/// </summary>
		static IntPtr n_GetStyle (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Dralania.Escpos.EscPos __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Style);
		}

		public virtual unsafe global::Com.Github.Dralania.Escpos.Style Style {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos']/method[@name='getStyle' and count(parameter)=0]"
			[Register ("getStyle", "()Lcom/github/dralania/escpos/Style;", "GetGetStyleHandler")]
			get {
				// Each read crosses JNI; GetObject returns the registered managed wrapper of the
				// returned Java Style when one exists and otherwise creates a new wrapper.
				const string __id = "getStyle.()Lcom/github/dralania/escpos/Style;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Style> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// cb_close and GetCloseHandler serve the Java close() callback, so a subclass overriding
		/// Close is reached when Java code closes the writer through its Closeable interface.
		/// </summary>
		static Delegate cb_close;
#pragma warning disable 0169
		/// <summary>
		/// Builds the close delegate once; the _JniMarshal_PP_V shape matches a Java method with no
		/// arguments and no result.
		/// </summary>
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Java-side entry for close(): looks up the managed peer without taking ownership of
		/// Java's reference and calls the virtual Close, which may be a subclass override.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Dralania.Escpos.EscPos __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler")]
		public virtual unsafe void Close ()
		{
			// Implements Java.IO.ICloseable by calling Java close(); what gets released is decided
			// by the Java implementation, and an exception thrown there propagates to the C#
			// caller.
			const string __id = "close.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the Java cut(CutMode) callback, filled lazily by the handler below.
		/// </summary>
		static Delegate cb_cut_Lcom_github_dralania_escpos_EscPos_CutMode_;
		/// <summary>
		/// Handler named in Cut's Register attribute; its _JniMarshal_PPL_L shape means one object
		/// argument and an object result.
		/// </summary>
		static Delegate GetCut_Lcom_github_dralania_escpos_EscPos_CutMode_Handler ()
		{
			if (cb_cut_Lcom_github_dralania_escpos_EscPos_CutMode_ == null)
				cb_cut_Lcom_github_dralania_escpos_EscPos_CutMode_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Cut_Lcom_github_dralania_escpos_EscPos_CutMode_);
			return cb_cut_Lcom_github_dralania_escpos_EscPos_CutMode_;
		}

		/// <summary>
		/// native__this and native_mode are both borrowed from Java, hence DoNotTransfer; the
		/// CutMode wrapper is looked up or created without releasing Java's reference.
		/// </summary>
		static IntPtr n_Cut_Lcom_github_dralania_escpos_EscPos_CutMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_mode)
		{
			global::Com.Github.Dralania.Escpos.EscPos __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Github.Dralania.Escpos.EscPos.CutMode mode = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CutMode> (native_mode, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Cut (mode));
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos']/method[@name='cut' and count(parameter)=1 and parameter[1][@type='com.github.dralania.escpos.EscPos.CutMode']]"
		[Register ("cut", "(Lcom/github/dralania/escpos/EscPos$CutMode;)Lcom/github/dralania/escpos/EscPos;", "GetCut_Lcom_github_dralania_escpos_EscPos_CutMode_Handler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.EscPos Cut (global::Com.Github.Dralania.Escpos.EscPos.CutMode mode)
		{
			// Sends Java cut(mode); mode is one of the CutMode constants, of which this binding
			// exposes Full and Part.
			const string __id = "cut.(Lcom/github/dralania/escpos/EscPos$CutMode;)Lcom/github/dralania/escpos/EscPos;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null mode goes to Java as a null reference instead of failing here; any check
				// on it happens on the Java side.
				__args [0] = new JniArgumentValue ((mode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) mode).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned EscPos is mapped back to a managed wrapper. When Java returns the
				// object it was called on, GetObject finds the existing peer, so chained calls
				// keep working on the same managed instance.
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// KeepAlive keeps the mode wrapper reachable until the JNI call has finished,
				// because only its raw handle went into the argument block.
				GC.KeepAlive (mode);
			}
		}

		/// <summary>
		/// Cached delegate for the Java feed(Style, int) callback; distinct from cb_feed_I because
		/// the two overloads have different JNI signatures.
		/// </summary>
		static Delegate cb_feed_Lcom_github_dralania_escpos_Style_I;
		/// <summary>
		/// Handler named in the Register attribute of Feed(Style, int); its _JniMarshal_PPLI_L
		/// shape is one object, one int and an object result.
		/// </summary>
		static Delegate GetFeed_Lcom_github_dralania_escpos_Style_IHandler ()
		{
			if (cb_feed_Lcom_github_dralania_escpos_Style_I == null)
				cb_feed_Lcom_github_dralania_escpos_Style_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_Feed_Lcom_github_dralania_escpos_Style_I);
			return cb_feed_Lcom_github_dralania_escpos_Style_I;
		}

		/// <summary>
		/// nLines arrives as a plain Java int and needs no conversion; only the Style reference is
		/// wrapped before the managed Feed is called.
		/// </summary>
		static IntPtr n_Feed_Lcom_github_dralania_escpos_Style_I (IntPtr jnienv, IntPtr native__this, IntPtr native_style, int nLines)
		{
			global::Com.Github.Dralania.Escpos.EscPos __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Github.Dralania.Escpos.Style style = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Style> (native_style, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Feed (style, nLines));
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos']/method[@name='feed' and count(parameter)=2 and parameter[1][@type='com.github.dralania.escpos.Style'] and parameter[2][@type='int']]"
		[Register ("feed", "(Lcom/github/dralania/escpos/Style;I)Lcom/github/dralania/escpos/EscPos;", "GetFeed_Lcom_github_dralania_escpos_Style_IHandler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.EscPos Feed (global::Com.Github.Dralania.Escpos.Style style, int nLines)
		{
			// Overload that passes a Style together with the line count; Java selects it by the
			// (Style, int) signature in __id, apart from the one-argument feed below.
			const string __id = "feed.(Lcom/github/dralania/escpos/Style;I)Lcom/github/dralania/escpos/EscPos;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null style becomes a Java null reference; the Java method decides how to treat
				// it.
				__args [0] = new JniArgumentValue ((style == null) ? IntPtr.Zero : ((global::Java.Lang.Object) style).Handle);
				// nLines is copied as a 32-bit int with no range check here, so zero, negative or
				// very large counts reach Java unchanged.
				__args [1] = new JniArgumentValue (nLines);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the style wrapper alive until Java is done with its handle.
				GC.KeepAlive (style);
			}
		}

		/// <summary>
		/// Cached delegate for the Java feed(int) callback.
		/// </summary>
		static Delegate cb_feed_I;
		/// <summary>
		/// Handler named in the Register attribute of Feed(int); the _JniMarshal_PPI_L shape is one
		/// int argument and an object result.
		/// </summary>
		static Delegate GetFeed_IHandler ()
		{
			if (cb_feed_I == null)
				cb_feed_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_Feed_I);
			return cb_feed_I;
		}

		/// <summary>
		/// Java-side entry for feed(int): calls the managed Feed and returns its result as a new
		/// local reference, or a null reference if it returns null.
		/// </summary>
		static IntPtr n_Feed_I (IntPtr jnienv, IntPtr native__this, int nLines)
		{
			global::Com.Github.Dralania.Escpos.EscPos __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Feed (nLines));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos']/method[@name='feed' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("feed", "(I)Lcom/github/dralania/escpos/EscPos;", "GetFeed_IHandler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.EscPos Feed (int nLines)
		{
			// Feed without a Style; the only argument is the line count, passed as an int without
			// checks on this side.
			const string __id = "feed.(I)Lcom/github/dralania/escpos/EscPos;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (nLines);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned EscPos comes back through TransferLocalRef, so the local reference
				// Java handed out is released once the wrapper is found or made.
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// cb_flush and GetFlushHandler serve the Java flush() callback so a subclass overriding
		/// Flush is reached from Java.
		/// </summary>
		static Delegate cb_flush;
#pragma warning disable 0169
		/// <summary>
		/// Builds the flush delegate only on first request and reuses it afterwards.
		/// </summary>
		static Delegate GetFlushHandler ()
		{
			if (cb_flush == null)
				cb_flush = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Flush);
			return cb_flush;
		}

		/// <summary>
		/// Java-side entry for flush(): finds the managed peer without taking ownership of Java's
		/// reference and calls the possibly overridden Flush.
		/// </summary>
		static void n_Flush (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Dralania.Escpos.EscPos __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Flush ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos']/method[@name='flush' and count(parameter)=0]"
		[Register ("flush", "()V", "GetFlushHandler")]
		public virtual unsafe void Flush ()
		{
			// Implements Java.IO.IFlushable by calling Java flush(); with Close it lets the writer
			// be handled through Java's Flushable and Closeable contracts.
			const string __id = "flush.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the Java info() callback.
		/// </summary>
		static Delegate cb_info;
		/// <summary>
		/// Handler named in Info's Register attribute; it creates the delegate once and then
		/// returns the cached one.
		/// </summary>
		static Delegate GetInfoHandler ()
		{
			if (cb_info == null)
				cb_info = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Info);
			return cb_info;
		}

		/// <summary>
		/// Java-side entry for info(): calls the managed Info and converts the returned EscPos into
		/// a local reference for Java.
		/// </summary>
		static IntPtr n_Info (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Dralania.Escpos.EscPos __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Github.Dralania.Escpos.EscPos __ret = __this.Info ();
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos']/method[@name='info' and count(parameter)=0]"
		[Register ("info", "()Lcom/github/dralania/escpos/EscPos;", "GetInfoHandler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.EscPos Info ()
		{
			// Calls Java info() with no arguments and wraps the EscPos it returns; what the call
			// emits is decided on the Java side.
			const string __id = "info.()Lcom/github/dralania/escpos/EscPos;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the Java initializePrinter() callback.
		/// </summary>
		static Delegate cb_initializePrinter;
		/// <summary>
		/// Handler named in InitializePrinter's Register attribute, created lazily so types that
		/// never override it pay nothing.
		/// </summary>
		static Delegate GetInitializePrinterHandler ()
		{
			if (cb_initializePrinter == null)
				cb_initializePrinter = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_InitializePrinter);
			return cb_initializePrinter;
		}

		/// <summary>
		/// Java-side entry for initializePrinter(): forwards to the managed method and returns its
		/// result as a new local reference.
		/// </summary>
		static IntPtr n_InitializePrinter (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Dralania.Escpos.EscPos __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Github.Dralania.Escpos.EscPos __ret = __this.InitializePrinter ();
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos']/method[@name='initializePrinter' and count(parameter)=0]"
		[Register ("initializePrinter", "()Lcom/github/dralania/escpos/EscPos;", "GetInitializePrinterHandler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.EscPos InitializePrinter ()
		{
			// Calls Java initializePrinter() with no arguments and returns the EscPos result so
			// further calls can be chained.
			const string __id = "initializePrinter.()Lcom/github/dralania/escpos/EscPos;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the Java pulsePin(PinConnector, int, int) callback.
		/// </summary>
		static Delegate cb_pulsePin_Lcom_github_dralania_escpos_EscPos_PinConnector_II;
		/// <summary>
		/// Handler named in PulsePin's Register attribute; the _JniMarshal_PPLII_L shape is one
		/// object, two ints and an object result.
		/// </summary>
		static Delegate GetPulsePin_Lcom_github_dralania_escpos_EscPos_PinConnector_IIHandler ()
		{
			if (cb_pulsePin_Lcom_github_dralania_escpos_EscPos_PinConnector_II == null)
				cb_pulsePin_Lcom_github_dralania_escpos_EscPos_PinConnector_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_L) n_PulsePin_Lcom_github_dralania_escpos_EscPos_PinConnector_II);
			return cb_pulsePin_Lcom_github_dralania_escpos_EscPos_PinConnector_II;
		}

		/// <summary>
		/// Java-side entry for pulsePin: the connector is wrapped without taking ownership, t1 and
		/// t2 pass straight through as ints.
		/// </summary>
		static IntPtr n_PulsePin_Lcom_github_dralania_escpos_EscPos_PinConnector_II (IntPtr jnienv, IntPtr native__this, IntPtr native_pinConnector, int t1, int t2)
		{
			global::Com.Github.Dralania.Escpos.EscPos __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Github.Dralania.Escpos.EscPos.PinConnector pinConnector = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.PinConnector> (native_pinConnector, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.PulsePin (pinConnector, t1, t2));
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos']/method[@name='pulsePin' and count(parameter)=3 and parameter[1][@type='com.github.dralania.escpos.EscPos.PinConnector'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("pulsePin", "(Lcom/github/dralania/escpos/EscPos$PinConnector;II)Lcom/github/dralania/escpos/EscPos;", "GetPulsePin_Lcom_github_dralania_escpos_EscPos_PinConnector_IIHandler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.EscPos PulsePin (global::Com.Github.Dralania.Escpos.EscPos.PinConnector pinConnector, int t1, int t2)
		{
			// Forwards the connector and the two int values in the order (pinConnector, t1, t2);
			// since both ints share one type, swapping t1 and t2 still compiles but sends a
			// different call.
			const string __id = "pulsePin.(Lcom/github/dralania/escpos/EscPos$PinConnector;II)Lcom/github/dralania/escpos/EscPos;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null pinConnector becomes a Java null reference rather than failing here.
				__args [0] = new JniArgumentValue ((pinConnector == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pinConnector).Handle);
				__args [1] = new JniArgumentValue (t1);
				__args [2] = new JniArgumentValue (t2);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the connector wrapper reachable while Java uses its handle.
				GC.KeepAlive (pinConnector);
			}
		}

		/// <summary>
		/// Cached delegate for the Java setCharacterCodeTable callback.
		/// </summary>
		static Delegate cb_setCharacterCodeTable_Lcom_github_dralania_escpos_EscPos_CharacterCodeTable_;
		/// <summary>
		/// Handler named in SetCharacterCodeTable's Register attribute, built once on first
		/// request.
		/// </summary>
		static Delegate GetSetCharacterCodeTable_Lcom_github_dralania_escpos_EscPos_CharacterCodeTable_Handler ()
		{
			if (cb_setCharacterCodeTable_Lcom_github_dralania_escpos_EscPos_CharacterCodeTable_ == null)
				cb_setCharacterCodeTable_Lcom_github_dralania_escpos_EscPos_CharacterCodeTable_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetCharacterCodeTable_Lcom_github_dralania_escpos_EscPos_CharacterCodeTable_);
			return cb_setCharacterCodeTable_Lcom_github_dralania_escpos_EscPos_CharacterCodeTable_;
		}

		/// <summary>
		/// Java-side entry for setCharacterCodeTable: wraps the borrowed table constant and calls
		/// the managed, possibly overridden, method.
		/// </summary>
		static IntPtr n_SetCharacterCodeTable_Lcom_github_dralania_escpos_EscPos_CharacterCodeTable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_table)
		{
			global::Com.Github.Dralania.Escpos.EscPos __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable table = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (native_table, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetCharacterCodeTable (table));
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos']/method[@name='setCharacterCodeTable' and count(parameter)=1 and parameter[1][@type='com.github.dralania.escpos.EscPos.CharacterCodeTable']]"
		[Register ("setCharacterCodeTable", "(Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;)Lcom/github/dralania/escpos/EscPos;", "GetSetCharacterCodeTable_Lcom_github_dralania_escpos_EscPos_CharacterCodeTable_Handler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.EscPos SetCharacterCodeTable (global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable table)
		{
			// Takes one of the CharacterCodeTable constants; compare SetPrinterCharacterTable,
			// which takes a raw int, with no mapping between the two done here.
			const string __id = "setCharacterCodeTable.(Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;)Lcom/github/dralania/escpos/EscPos;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null table is passed to Java as a null reference.
				__args [0] = new JniArgumentValue ((table == null) ? IntPtr.Zero : ((global::Java.Lang.Object) table).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the table wrapper reachable until the JNI call completes.
				GC.KeepAlive (table);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos']/method[@name='setCharsetName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setCharsetName", "(Ljava/lang/String;)Lcom/github/dralania/escpos/EscPos;", "")]
		public unsafe global::Com.Github.Dralania.Escpos.EscPos SetCharsetName (string charsetName)
		{
			// Unlike its neighbours this method is neither virtual nor given a callback handler,
			// as the empty third Register argument shows, so C# subclasses cannot override it and
			// Java calls never route back into managed code.
			const string __id = "setCharsetName.(Ljava/lang/String;)Lcom/github/dralania/escpos/EscPos;";
			// The name is copied into a new Java string before the try block so the finally can
			// always delete that local reference.
			IntPtr native_charsetName = JNIEnv.NewString (charsetName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_charsetName);
				// InvokeNonvirtualObjectMethod always runs EscPos's own Java implementation, even
				// on an instance of a subclass.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the local reference to the charset name string on both the normal and
				// the exception path.
				JNIEnv.DeleteLocalRef (native_charsetName);
			}
		}

		/// <summary>
		/// Cached delegate for the Java setOutputStream callback.
		/// </summary>
		static Delegate cb_setOutputStream_Ljava_io_OutputStream_;
		/// <summary>
		/// Handler named in SetOutputStream's Register attribute; it wraps n_SetOutputStream only
		/// once.
		/// </summary>
		static Delegate GetSetOutputStream_Ljava_io_OutputStream_Handler ()
		{
			if (cb_setOutputStream_Ljava_io_OutputStream_ == null)
				cb_setOutputStream_Ljava_io_OutputStream_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetOutputStream_Ljava_io_OutputStream_);
			return cb_setOutputStream_Ljava_io_OutputStream_;
		}

		/// <summary>
		/// Java-side entry for setOutputStream: the Java OutputStream it receives is wrapped as a
		/// managed Stream so the override gets a System.IO.Stream, and Java's reference is left
		/// untouched.
		/// </summary>
		static IntPtr n_SetOutputStream_Ljava_io_OutputStream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_outputStream)
		{
			global::Com.Github.Dralania.Escpos.EscPos __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.IO.Stream outputStream = global::Android.Runtime.OutputStreamInvoker.FromJniHandle (native_outputStream, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetOutputStream (outputStream));
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos']/method[@name='setOutputStream' and count(parameter)=1 and parameter[1][@type='java.io.OutputStream']]"
		[Register ("setOutputStream", "(Ljava/io/OutputStream;)Lcom/github/dralania/escpos/EscPos;", "GetSetOutputStream_Ljava_io_OutputStream_Handler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.EscPos SetOutputStream (global::System.IO.Stream outputStream)
		{
			// Uses the same adapter conversion as the constructor: outputStream becomes a Java
			// OutputStream local reference that is valid only for this call.
			const string __id = "setOutputStream.(Ljava/io/OutputStream;)Lcom/github/dralania/escpos/EscPos;";
			IntPtr native_outputStream = global::Android.Runtime.OutputStreamAdapter.ToLocalJniHandle (outputStream);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_outputStream);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The adapter reference is dropped after the call; Java keeps its own reference if
				// it stored the stream.
				JNIEnv.DeleteLocalRef (native_outputStream);
				// KeepAlive keeps the Stream from being collected while Java may still be writing
				// to it during the call.
				GC.KeepAlive (outputStream);
			}
		}

		/// <summary>
		/// Cached delegate for the Java setPrinterCharacterTable(int) callback.
		/// </summary>
		static Delegate cb_setPrinterCharacterTable_I;
		/// <summary>
		/// Handler named in SetPrinterCharacterTable's Register attribute; the _JniMarshal_PPI_L
		/// shape is one int and an object result.
		/// </summary>
		static Delegate GetSetPrinterCharacterTable_IHandler ()
		{
			if (cb_setPrinterCharacterTable_I == null)
				cb_setPrinterCharacterTable_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetPrinterCharacterTable_I);
			return cb_setPrinterCharacterTable_I;
		}

		/// <summary>
		/// Java-side entry: the table number arrives as an int and goes to the managed method as
		/// is.
		/// </summary>
		static IntPtr n_SetPrinterCharacterTable_I (IntPtr jnienv, IntPtr native__this, int characterCodeTable)
		{
			global::Com.Github.Dralania.Escpos.EscPos __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetPrinterCharacterTable (characterCodeTable));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos']/method[@name='setPrinterCharacterTable' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setPrinterCharacterTable", "(I)Lcom/github/dralania/escpos/EscPos;", "GetSetPrinterCharacterTable_IHandler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.EscPos SetPrinterCharacterTable (int characterCodeTable)
		{
			// Takes the table as a bare int with no range check here, in contrast with
			// SetCharacterCodeTable, which takes a CharacterCodeTable constant.
			const string __id = "setPrinterCharacterTable.(I)Lcom/github/dralania/escpos/EscPos;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (characterCodeTable);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the Java setStyle callback.
		/// </summary>
		static Delegate cb_setStyle_Lcom_github_dralania_escpos_Style_;
		/// <summary>
		/// Handler named in SetStyle's Register attribute, created lazily on first request.
		/// </summary>
		static Delegate GetSetStyle_Lcom_github_dralania_escpos_Style_Handler ()
		{
			if (cb_setStyle_Lcom_github_dralania_escpos_Style_ == null)
				cb_setStyle_Lcom_github_dralania_escpos_Style_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetStyle_Lcom_github_dralania_escpos_Style_);
			return cb_setStyle_Lcom_github_dralania_escpos_Style_;
		}

		/// <summary>
		/// Java-side entry for setStyle: wraps the borrowed Style and calls the managed, possibly
		/// overridden, SetStyle.
		/// </summary>
		static IntPtr n_SetStyle_Lcom_github_dralania_escpos_Style_ (IntPtr jnienv, IntPtr native__this, IntPtr native_style)
		{
			global::Com.Github.Dralania.Escpos.EscPos __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Github.Dralania.Escpos.Style style = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Style> (native_style, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetStyle (style));
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos']/method[@name='setStyle' and count(parameter)=1 and parameter[1][@type='com.github.dralania.escpos.Style']]"
		[Register ("setStyle", "(Lcom/github/dralania/escpos/Style;)Lcom/github/dralania/escpos/EscPos;", "GetSetStyle_Lcom_github_dralania_escpos_Style_Handler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.EscPos SetStyle (global::Com.Github.Dralania.Escpos.Style style)
		{
			// Passes a Style to Java setStyle and returns the EscPos it gives back; a null style
			// becomes a Java null.
			const string __id = "setStyle.(Lcom/github/dralania/escpos/Style;)Lcom/github/dralania/escpos/EscPos;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((style == null) ? IntPtr.Zero : ((global::Java.Lang.Object) style).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the style wrapper alive until Java has finished using its handle.
				GC.KeepAlive (style);
			}
		}

		/// <summary>
		/// Cached delegate for the Java write(byte[], int, int) callback.
		/// </summary>
		static Delegate cb_write_arrayBII;
		/// <summary>
		/// Handler named in the Register attribute of Write(byte[], int, int); it is built once and
		/// reused.
		/// </summary>
		static Delegate GetWrite_arrayBIIHandler ()
		{
			if (cb_write_arrayBII == null)
				cb_write_arrayBII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_L) n_Write_arrayBII);
			return cb_write_arrayBII;
		}

		/// <summary>
		/// Java-side entry for write(byte[], int, int): GetArray copies the Java array into a new
		/// managed array for the override.
		/// </summary>
		static IntPtr n_Write_arrayBII (IntPtr jnienv, IntPtr native__this, IntPtr native_b, int off, int len)
		{
			global::Com.Github.Dralania.Escpos.EscPos __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] b = (byte[]) JNIEnv.GetArray (native_b, JniHandleOwnership.DoNotTransfer, typeof (byte));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Write (b, off, len));
			// After the override returns, CopyArray writes the managed array back into the Java
			// array, so any bytes the override changed are visible to the Java caller.
			if (b != null)
				JNIEnv.CopyArray (b, native_b);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos']/method[@name='write' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("write", "([BII)Lcom/github/dralania/escpos/EscPos;", "GetWrite_arrayBIIHandler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.EscPos Write (byte[] b, int off, int len)
		{
			// NewArray copies b into a new Java byte[]; off and len are passed on without any
			// bounds check on this side.
			const string __id = "write.([BII)Lcom/github/dralania/escpos/EscPos;";
			IntPtr native_b = JNIEnv.NewArray (b);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_b);
				__args [1] = new JniArgumentValue (off);
				__args [2] = new JniArgumentValue (len);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// For a non-null b the Java array is copied back into b and then released, so b
				// ends up holding whatever the Java side left in it; for a null b neither step
				// runs.
				if (b != null) {
					JNIEnv.CopyArray (native_b, b);
					JNIEnv.DeleteLocalRef (native_b);
				}
				// Keeps b reachable until the copy-back has finished.
				GC.KeepAlive (b);
			}
		}

		/// <summary>
		/// Cached delegate for the Java write(BarCodeWrapperInterface, String) callback.
		/// </summary>
		static Delegate cb_write_Lcom_github_dralania_escpos_barcode_BarCodeWrapperInterface_Ljava_lang_String_;
		/// <summary>
		/// Handler named in the Register attribute of the barcode Write; its _JniMarshal_PPLL_L
		/// shape is two object arguments and an object result.
		/// </summary>
		static Delegate GetWrite_Lcom_github_dralania_escpos_barcode_BarCodeWrapperInterface_Ljava_lang_String_Handler ()
		{
			if (cb_write_Lcom_github_dralania_escpos_barcode_BarCodeWrapperInterface_Ljava_lang_String_ == null)
				cb_write_Lcom_github_dralania_escpos_barcode_BarCodeWrapperInterface_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Write_Lcom_github_dralania_escpos_barcode_BarCodeWrapperInterface_Ljava_lang_String_);
			return cb_write_Lcom_github_dralania_escpos_barcode_BarCodeWrapperInterface_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-side entry for the barcode write: the wrapper is looked up through its interface
		/// type and the data string is copied, both without taking ownership of Java's references.
		/// </summary>
		static IntPtr n_Write_Lcom_github_dralania_escpos_barcode_BarCodeWrapperInterface_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_barcode, IntPtr native_data)
		{
			global::Com.Github.Dralania.Escpos.EscPos __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Github.Dralania.Escpos.Barcode.IBarCodeWrapperInterface barcode = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Barcode.IBarCodeWrapperInterface> (native_barcode, JniHandleOwnership.DoNotTransfer);
			string data = JNIEnv.GetString (native_data, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Write (barcode, data));
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos']/method[@name='write' and count(parameter)=2 and parameter[1][@type='com.github.dralania.escpos.barcode.BarCodeWrapperInterface'] and parameter[2][@type='java.lang.String']]"
		[Register ("write", "(Lcom/github/dralania/escpos/barcode/BarCodeWrapperInterface;Ljava/lang/String;)Lcom/github/dralania/escpos/EscPos;", "GetWrite_Lcom_github_dralania_escpos_barcode_BarCodeWrapperInterface_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.EscPos Write (global::Com.Github.Dralania.Escpos.Barcode.IBarCodeWrapperInterface barcode, string data)
		{
			// Passes a barcode wrapper and its data: the data goes over as a new Java string whose
			// local reference is freed in finally, while barcode is passed by its existing handle.
			const string __id = "write.(Lcom/github/dralania/escpos/barcode/BarCodeWrapperInterface;Ljava/lang/String;)Lcom/github/dralania/escpos/EscPos;";
			IntPtr native_data = JNIEnv.NewString (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null barcode becomes a Java null reference; nothing is checked on this side.
				__args [0] = new JniArgumentValue ((barcode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) barcode).Handle);
				__args [1] = new JniArgumentValue (native_data);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_data);
				// Keeps the barcode object alive until Java has used its handle.
				GC.KeepAlive (barcode);
			}
		}

		/// <summary>
		/// Cached delegate for the Java write(ImageWrapperInterface, EscPosImage) callback.
		/// </summary>
		static Delegate cb_write_Lcom_github_dralania_escpos_image_ImageWrapperInterface_Lcom_github_dralania_escpos_image_EscPosImage_;
		/// <summary>
		/// Handler named in the Register attribute of the image Write, built once on first request.
		/// </summary>
		static Delegate GetWrite_Lcom_github_dralania_escpos_image_ImageWrapperInterface_Lcom_github_dralania_escpos_image_EscPosImage_Handler ()
		{
			if (cb_write_Lcom_github_dralania_escpos_image_ImageWrapperInterface_Lcom_github_dralania_escpos_image_EscPosImage_ == null)
				cb_write_Lcom_github_dralania_escpos_image_ImageWrapperInterface_Lcom_github_dralania_escpos_image_EscPosImage_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Write_Lcom_github_dralania_escpos_image_ImageWrapperInterface_Lcom_github_dralania_escpos_image_EscPosImage_);
			return cb_write_Lcom_github_dralania_escpos_image_ImageWrapperInterface_Lcom_github_dralania_escpos_image_EscPosImage_;
		}

		/// <summary>
		/// Java-side entry for the image write: both the wrapper and the image are borrowed Java
		/// objects, wrapped without taking ownership.
		/// </summary>
		static IntPtr n_Write_Lcom_github_dralania_escpos_image_ImageWrapperInterface_Lcom_github_dralania_escpos_image_EscPosImage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_wrapper, IntPtr native_image)
		{
			global::Com.Github.Dralania.Escpos.EscPos __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Github.Dralania.Escpos.Image.IImageWrapperInterface wrapper = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.IImageWrapperInterface> (native_wrapper, JniHandleOwnership.DoNotTransfer);
			global::Com.Github.Dralania.Escpos.Image.EscPosImage image = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.EscPosImage> (native_image, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Write (wrapper, image));
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos']/method[@name='write' and count(parameter)=2 and parameter[1][@type='com.github.dralania.escpos.image.ImageWrapperInterface'] and parameter[2][@type='com.github.dralania.escpos.image.EscPosImage']]"
		[Register ("write", "(Lcom/github/dralania/escpos/image/ImageWrapperInterface;Lcom/github/dralania/escpos/image/EscPosImage;)Lcom/github/dralania/escpos/EscPos;", "GetWrite_Lcom_github_dralania_escpos_image_ImageWrapperInterface_Lcom_github_dralania_escpos_image_EscPosImage_Handler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.EscPos Write (global::Com.Github.Dralania.Escpos.Image.IImageWrapperInterface wrapper, global::Com.Github.Dralania.Escpos.Image.EscPosImage image)
		{
			// Both arguments are existing Java objects passed by handle, so no local references
			// are created and the finally only keeps the two wrappers alive.
			const string __id = "write.(Lcom/github/dralania/escpos/image/ImageWrapperInterface;Lcom/github/dralania/escpos/image/EscPosImage;)Lcom/github/dralania/escpos/EscPos;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((wrapper == null) ? IntPtr.Zero : ((global::Java.Lang.Object) wrapper).Handle);
				// A null image, like a null wrapper, is passed on as a Java null reference.
				__args [1] = new JniArgumentValue ((image == null) ? IntPtr.Zero : ((global::Java.Lang.Object) image).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (wrapper);
				GC.KeepAlive (image);
			}
		}

		/// <summary>
		/// Cached delegate for the Java write(PrintModeStyle, String) callback.
		/// </summary>
		static Delegate cb_write_Lcom_github_dralania_escpos_PrintModeStyle_Ljava_lang_String_;
		/// <summary>
		/// Handler named in the Register attribute of Write(PrintModeStyle, string).
		/// </summary>
		static Delegate GetWrite_Lcom_github_dralania_escpos_PrintModeStyle_Ljava_lang_String_Handler ()
		{
			if (cb_write_Lcom_github_dralania_escpos_PrintModeStyle_Ljava_lang_String_ == null)
				cb_write_Lcom_github_dralania_escpos_PrintModeStyle_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Write_Lcom_github_dralania_escpos_PrintModeStyle_Ljava_lang_String_);
			return cb_write_Lcom_github_dralania_escpos_PrintModeStyle_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-side entry for write(PrintModeStyle, String): wraps the style, copies the text into
		/// a managed string, calls the override and returns its result as a local reference.
		/// </summary>
		static IntPtr n_Write_Lcom_github_dralania_escpos_PrintModeStyle_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_printModeStyle, IntPtr native_text)
		{
			global::Com.Github.Dralania.Escpos.EscPos __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Github.Dralania.Escpos.PrintModeStyle printModeStyle = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.PrintModeStyle> (native_printModeStyle, JniHandleOwnership.DoNotTransfer);
			string text = JNIEnv.GetString (native_text, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Write (printModeStyle, text));
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos']/method[@name='write' and count(parameter)=2 and parameter[1][@type='com.github.dralania.escpos.PrintModeStyle'] and parameter[2][@type='java.lang.String']]"
		[Register ("write", "(Lcom/github/dralania/escpos/PrintModeStyle;Ljava/lang/String;)Lcom/github/dralania/escpos/EscPos;", "GetWrite_Lcom_github_dralania_escpos_PrintModeStyle_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.EscPos Write (global::Com.Github.Dralania.Escpos.PrintModeStyle printModeStyle, string text)
		{
			// Writes text with a PrintModeStyle; the text is copied into a new Java string before
			// the try so the finally can always free it.
			const string __id = "write.(Lcom/github/dralania/escpos/PrintModeStyle;Ljava/lang/String;)Lcom/github/dralania/escpos/EscPos;";
			IntPtr native_text = JNIEnv.NewString (text);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((printModeStyle == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printModeStyle).Handle);
				__args [1] = new JniArgumentValue (native_text);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_text);
				// Keeps the PrintModeStyle wrapper alive for the duration of the JNI call.
				GC.KeepAlive (printModeStyle);
			}
		}

		/// <summary>
		/// Cached delegate for the Java write(Style, String) callback.
		/// </summary>
		static Delegate cb_write_Lcom_github_dralania_escpos_Style_Ljava_lang_String_;
		/// <summary>
		/// Handler named in the Register attribute of Write(Style, string).
		/// </summary>
		static Delegate GetWrite_Lcom_github_dralania_escpos_Style_Ljava_lang_String_Handler ()
		{
			if (cb_write_Lcom_github_dralania_escpos_Style_Ljava_lang_String_ == null)
				cb_write_Lcom_github_dralania_escpos_Style_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Write_Lcom_github_dralania_escpos_Style_Ljava_lang_String_);
			return cb_write_Lcom_github_dralania_escpos_Style_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-side entry for write(Style, String): the Style and text are converted without
		/// taking ownership of Java's references.
		/// </summary>
		static IntPtr n_Write_Lcom_github_dralania_escpos_Style_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_style, IntPtr native_text)
		{
			global::Com.Github.Dralania.Escpos.EscPos __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Github.Dralania.Escpos.Style style = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Style> (native_style, JniHandleOwnership.DoNotTransfer);
			string text = JNIEnv.GetString (native_text, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Write (style, text));
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos']/method[@name='write' and count(parameter)=2 and parameter[1][@type='com.github.dralania.escpos.Style'] and parameter[2][@type='java.lang.String']]"
		[Register ("write", "(Lcom/github/dralania/escpos/Style;Ljava/lang/String;)Lcom/github/dralania/escpos/EscPos;", "GetWrite_Lcom_github_dralania_escpos_Style_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.EscPos Write (global::Com.Github.Dralania.Escpos.Style style, string text)
		{
			// Writes text with a Style; the JNI signature in __id differs from the PrintModeStyle
			// overload only in the first parameter type, which is how Java tells them apart.
			const string __id = "write.(Lcom/github/dralania/escpos/Style;Ljava/lang/String;)Lcom/github/dralania/escpos/EscPos;";
			IntPtr native_text = JNIEnv.NewString (text);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((style == null) ? IntPtr.Zero : ((global::Java.Lang.Object) style).Handle);
				__args [1] = new JniArgumentValue (native_text);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_text);
				// Keeps the style wrapper alive until the call returns.
				GC.KeepAlive (style);
			}
		}

		/// <summary>
		/// Cached delegate for the Java write(int) callback.
		/// </summary>
		static Delegate cb_write_I;
		/// <summary>
		/// Handler named in the Register attribute of Write(int).
		/// </summary>
		static Delegate GetWrite_IHandler ()
		{
			if (cb_write_I == null)
				cb_write_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_Write_I);
			return cb_write_I;
		}

		/// <summary>
		/// Java-side entry for write(int): the value passes through as an int and the result goes
		/// back as a local reference.
		/// </summary>
		static IntPtr n_Write_I (IntPtr jnienv, IntPtr native__this, int b)
		{
			global::Com.Github.Dralania.Escpos.EscPos __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Write (b));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos']/method[@name='write' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("write", "(I)Lcom/github/dralania/escpos/EscPos;", "GetWrite_IHandler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.EscPos Write (int b)
		{
			// Passes b to the Java write taking an int; b is a full 32-bit value here and no
			// masking to a byte happens on this side.
			const string __id = "write.(I)Lcom/github/dralania/escpos/EscPos;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (b);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the Java write(String) callback.
		/// </summary>
		static Delegate cb_write_Ljava_lang_String_;
		/// <summary>
		/// Handler named in the Register attribute of Write(string).
		/// </summary>
		static Delegate GetWrite_Ljava_lang_String_Handler ()
		{
			if (cb_write_Ljava_lang_String_ == null)
				cb_write_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Write_Ljava_lang_String_);
			return cb_write_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-side entry for write(String): copies the Java text into a managed string without
		/// freeing Java's reference, then calls the override.
		/// </summary>
		static IntPtr n_Write_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_text)
		{
			global::Com.Github.Dralania.Escpos.EscPos __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string text = JNIEnv.GetString (native_text, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Write (text));
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos']/method[@name='write' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("write", "(Ljava/lang/String;)Lcom/github/dralania/escpos/EscPos;", "GetWrite_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.EscPos Write (string text)
		{
			// Writes plain text with no style argument; the text becomes a new Java string that is
			// released in finally.
			const string __id = "write.(Ljava/lang/String;)Lcom/github/dralania/escpos/EscPos;";
			IntPtr native_text = JNIEnv.NewString (text);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_text);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the text's local reference even if the Java call threw.
				JNIEnv.DeleteLocalRef (native_text);
			}
		}

		/// <summary>
		/// Cached delegate for the Java writeLF(PrintModeStyle, String) callback.
		/// </summary>
		static Delegate cb_writeLF_Lcom_github_dralania_escpos_PrintModeStyle_Ljava_lang_String_;
		/// <summary>
		/// Handler named in the Register attribute of WriteLF(PrintModeStyle, string).
		/// </summary>
		static Delegate GetWriteLF_Lcom_github_dralania_escpos_PrintModeStyle_Ljava_lang_String_Handler ()
		{
			if (cb_writeLF_Lcom_github_dralania_escpos_PrintModeStyle_Ljava_lang_String_ == null)
				cb_writeLF_Lcom_github_dralania_escpos_PrintModeStyle_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_WriteLF_Lcom_github_dralania_escpos_PrintModeStyle_Ljava_lang_String_);
			return cb_writeLF_Lcom_github_dralania_escpos_PrintModeStyle_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-side entry for writeLF with a PrintModeStyle: wraps both arguments without
		/// ownership and calls the managed WriteLF.
		/// </summary>
		static IntPtr n_WriteLF_Lcom_github_dralania_escpos_PrintModeStyle_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_printModeStyle, IntPtr native_text)
		{
			global::Com.Github.Dralania.Escpos.EscPos __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Github.Dralania.Escpos.PrintModeStyle printModeStyle = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.PrintModeStyle> (native_printModeStyle, JniHandleOwnership.DoNotTransfer);
			string text = JNIEnv.GetString (native_text, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WriteLF (printModeStyle, text));
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos']/method[@name='writeLF' and count(parameter)=2 and parameter[1][@type='com.github.dralania.escpos.PrintModeStyle'] and parameter[2][@type='java.lang.String']]"
		[Register ("writeLF", "(Lcom/github/dralania/escpos/PrintModeStyle;Ljava/lang/String;)Lcom/github/dralania/escpos/EscPos;", "GetWriteLF_Lcom_github_dralania_escpos_PrintModeStyle_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.EscPos WriteLF (global::Com.Github.Dralania.Escpos.PrintModeStyle printModeStyle, string text)
		{
			// Calls Java writeLF with a PrintModeStyle and the text, whose local reference is
			// released in finally.
			const string __id = "writeLF.(Lcom/github/dralania/escpos/PrintModeStyle;Ljava/lang/String;)Lcom/github/dralania/escpos/EscPos;";
			IntPtr native_text = JNIEnv.NewString (text);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((printModeStyle == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printModeStyle).Handle);
				__args [1] = new JniArgumentValue (native_text);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_text);
				// Keeps the PrintModeStyle wrapper reachable until Java returns.
				GC.KeepAlive (printModeStyle);
			}
		}

		/// <summary>
		/// Cached delegate for the Java writeLF(Style, String) callback.
		/// </summary>
		static Delegate cb_writeLF_Lcom_github_dralania_escpos_Style_Ljava_lang_String_;
		/// <summary>
		/// Handler named in the Register attribute of WriteLF(Style, string).
		/// </summary>
		static Delegate GetWriteLF_Lcom_github_dralania_escpos_Style_Ljava_lang_String_Handler ()
		{
			if (cb_writeLF_Lcom_github_dralania_escpos_Style_Ljava_lang_String_ == null)
				cb_writeLF_Lcom_github_dralania_escpos_Style_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_WriteLF_Lcom_github_dralania_escpos_Style_Ljava_lang_String_);
			return cb_writeLF_Lcom_github_dralania_escpos_Style_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-side entry for writeLF with a Style: converts the borrowed Style and text and calls
		/// the managed override.
		/// </summary>
		static IntPtr n_WriteLF_Lcom_github_dralania_escpos_Style_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_style, IntPtr native_text)
		{
			global::Com.Github.Dralania.Escpos.EscPos __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Github.Dralania.Escpos.Style style = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Style> (native_style, JniHandleOwnership.DoNotTransfer);
			string text = JNIEnv.GetString (native_text, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WriteLF (style, text));
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos']/method[@name='writeLF' and count(parameter)=2 and parameter[1][@type='com.github.dralania.escpos.Style'] and parameter[2][@type='java.lang.String']]"
		[Register ("writeLF", "(Lcom/github/dralania/escpos/Style;Ljava/lang/String;)Lcom/github/dralania/escpos/EscPos;", "GetWriteLF_Lcom_github_dralania_escpos_Style_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.EscPos WriteLF (global::Com.Github.Dralania.Escpos.Style style, string text)
		{
			// Calls Java writeLF with a Style and the text; a null style becomes a Java null
			// reference.
			const string __id = "writeLF.(Lcom/github/dralania/escpos/Style;Ljava/lang/String;)Lcom/github/dralania/escpos/EscPos;";
			IntPtr native_text = JNIEnv.NewString (text);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((style == null) ? IntPtr.Zero : ((global::Java.Lang.Object) style).Handle);
				__args [1] = new JniArgumentValue (native_text);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_text);
				// Keeps the Style wrapper reachable while Java uses its handle.
				GC.KeepAlive (style);
			}
		}

		/// <summary>
		/// Cached delegate for the Java writeLF(String) callback.
		/// </summary>
		static Delegate cb_writeLF_Ljava_lang_String_;
		/// <summary>
		/// Handler named in the Register attribute of WriteLF(string).
		/// </summary>
		static Delegate GetWriteLF_Ljava_lang_String_Handler ()
		{
			if (cb_writeLF_Ljava_lang_String_ == null)
				cb_writeLF_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_WriteLF_Ljava_lang_String_);
			return cb_writeLF_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-side entry for writeLF(String): copies the text, calls the managed method and
		/// returns its EscPos as a local reference.
		/// </summary>
		static IntPtr n_WriteLF_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_text)
		{
			global::Com.Github.Dralania.Escpos.EscPos __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string text = JNIEnv.GetString (native_text, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WriteLF (text));
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos']/method[@name='writeLF' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("writeLF", "(Ljava/lang/String;)Lcom/github/dralania/escpos/EscPos;", "GetWriteLF_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Github.Dralania.Escpos.EscPos WriteLF (string text)
		{
			// Calls Java writeLF with only the text; like the other string overloads it creates
			// and then frees one local string reference.
			const string __id = "writeLF.(Ljava/lang/String;)Lcom/github/dralania/escpos/EscPos;";
			IntPtr native_text = JNIEnv.NewString (text);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_text);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_text);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']"
		[Register ("com/github/dralania/escpos/EscPos$CharacterCodeTable", DoNotGenerateAcw=true)]
		public sealed class CharacterCodeTable : global::Java.Lang.Enum {
			/// <summary>
			/// Each nested enum binding keeps its own _members cache keyed by the nested Java class
			/// name, where $ separates outer and inner class, apart from EscPos._members.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/github/dralania/escpos/EscPos$CharacterCodeTable", typeof (CharacterCodeTable));

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='charsetName']"
			[Register ("charsetName")]
			public string CharsetName {
				// Reads the charsetName instance field of this constant directly over JNI rather
				// than through a getter; a Java null field gives null.
				get {
					const string __id = "charsetName.Ljava/lang/String;";

					var __v = _members.InstanceFields.GetObjectValue (__id, this);
					return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
				// Writes a new Java string into this constant's charsetName field. Java enum
				// constants are single shared objects, so the change is seen by every user of that
				// constant for the rest of the process.
				set {
					const string __id = "charsetName.Ljava/lang/String;";
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						// SetValue stores the reference in the field, so the temporary local
						// reference can be deleted right after in finally.
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='CP1098_Farsi']"
			[Register ("CP1098_Farsi")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable CP1098Farsi {
				// Each constant getter reads the Java static field on every access; GetObject
				// returns the registered wrapper for that constant when one exists, so repeated
				// reads refer to the same Java constant.
				get {
					// The field name in __id keeps the Java spelling with underscores,
					// CP1098_Farsi, while the C# property drops them, CP1098Farsi; the type
					// descriptor after the dot must name this nested enum class.
					const string __id = "CP1098_Farsi.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='CP1118_Lithuanian']"
			[Register ("CP1118_Lithuanian")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable CP1118Lithuanian {
				// Same static-field read; CP1118_Lithuanian and CP1119_Lithuanian below are two
				// distinct Java fields and so two distinct enum constants.
				get {
					const string __id = "CP1118_Lithuanian.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='CP1119_Lithuanian']"
			[Register ("CP1119_Lithuanian")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable CP1119Lithuanian {
				// Reads CP1119_Lithuanian; only the digits in the field name tell it apart from
				// the previous constant.
				get {
					const string __id = "CP1119_Lithuanian.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='CP1125_Ukrainian']"
			[Register ("CP1125_Ukrainian")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable CP1125Ukrainian {
				// Reads CP1125_Ukrainian through the shared StaticFields cache of this enum.
				get {
					const string __id = "CP1125_Ukrainian.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='CP437_USA_Standard_Europe']"
			[Register ("CP437_USA_Standard_Europe")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable CP437USAStandardEurope {
				// Java name CP437_USA_Standard_Europe becomes CP437USAStandardEurope in C#;
				// ValueOf needs the Java form.
				get {
					const string __id = "CP437_USA_Standard_Europe.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='CP737_Greek']"
			[Register ("CP737_Greek")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable CP737Greek {
				// Reads CP737_Greek; each getter returns the wrapper by TransferLocalRef,
				// releasing the local reference from the field read.
				get {
					const string __id = "CP737_Greek.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='CP850_Multilingual']"
			[Register ("CP850_Multilingual")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable CP850Multilingual {
				// Reads CP850_Multilingual with the same lookup as the other constants.
				get {
					const string __id = "CP850_Multilingual.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='CP851_Greek']"
			[Register ("CP851_Greek")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable CP851Greek {
				// Reads CP851_Greek; it and CP737_Greek, CP869_Greek, ISO8859_7_Greek and
				// WCP1253_Greek are separate constants.
				get {
					const string __id = "CP851_Greek.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='CP852_Latin2']"
			[Register ("CP852_Latin2")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable CP852Latin2 {
				// Reads CP852_Latin2, a different field from ISO8859_2_Latin2 and WCP1250_Latin2
				// despite the shared suffix.
				get {
					const string __id = "CP852_Latin2.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='CP853_Turkish']"
			[Register ("CP853_Turkish")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable CP853Turkish {
				// Reads CP853_Turkish; CP857_Turkish and WCP1254_Turkish are further separate
				// constants.
				get {
					const string __id = "CP853_Turkish.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='CP855_Cyrillic']"
			[Register ("CP855_Cyrillic")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable CP855Cyrillic {
				// Reads CP855_Cyrillic; CP866_Cyrillic_2 below keeps its trailing digit as
				// CP866Cyrillic2 in C#.
				get {
					const string __id = "CP855_Cyrillic.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='CP857_Turkish']"
			[Register ("CP857_Turkish")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable CP857Turkish {
				// Reads CP857_Turkish from the Java static field each time it is accessed.
				get {
					const string __id = "CP857_Turkish.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='CP858_Euro']"
			[Register ("CP858_Euro")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable CP858Euro {
				// Reads CP858_Euro with the same static-field lookup.
				get {
					const string __id = "CP858_Euro.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='CP860_Portuguese']"
			[Register ("CP860_Portuguese")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable CP860Portuguese {
				// Reads CP860_Portuguese with the same static-field lookup.
				get {
					const string __id = "CP860_Portuguese.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='CP861_Icelandic']"
			[Register ("CP861_Icelandic")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable CP861Icelandic {
				// Reads CP861_Icelandic with the same static-field lookup.
				get {
					const string __id = "CP861_Icelandic.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='CP862_Hebrew']"
			[Register ("CP862_Hebrew")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable CP862Hebrew {
				// Reads CP862_Hebrew; WCP1255_Hebrew further down is a separate constant.
				get {
					const string __id = "CP862_Hebrew.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='CP863_Canadian_French']"
			[Register ("CP863_Canadian_French")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable CP863CanadianFrench {
				// Java name CP863_Canadian_French becomes CP863CanadianFrench in C#.
				get {
					const string __id = "CP863_Canadian_French.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='CP864_Arabic']"
			[Register ("CP864_Arabic")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable CP864Arabic {
				// Reads CP864_Arabic; PC720_Arabic and WCP1256_Arabic are separate constants.
				get {
					const string __id = "CP864_Arabic.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='CP865_Nordic']"
			[Register ("CP865_Nordic")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable CP865Nordic {
				// Reads CP865_Nordic with the same lookup.
				get {
					const string __id = "CP865_Nordic.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='CP866_Cyrillic_2']"
			[Register ("CP866_Cyrillic_2")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable CP866Cyrillic2 {
				// Java name CP866_Cyrillic_2 becomes CP866Cyrillic2; the underscore before the
				// final digit is dropped too.
				get {
					const string __id = "CP866_Cyrillic_2.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='CP869_Greek']"
			[Register ("CP869_Greek")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable CP869Greek {
				// Reads CP869_Greek with the same lookup.
				get {
					const string __id = "CP869_Greek.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='ISO8859_15_Latin9']"
			[Register ("ISO8859_15_Latin9")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable ISO885915Latin9 {
				// Java name ISO8859_15_Latin9 becomes ISO885915Latin9, so the two numbers run
				// together in the C# name.
				get {
					const string __id = "ISO8859_15_Latin9.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='ISO8859_2_Latin2']"
			[Register ("ISO8859_2_Latin2")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable ISO88592Latin2 {
				// Java name ISO8859_2_Latin2 becomes ISO88592Latin2 by the same rule.
				get {
					const string __id = "ISO8859_2_Latin2.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='ISO8859_7_Greek']"
			[Register ("ISO8859_7_Greek")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable ISO88597Greek {
				// Java name ISO8859_7_Greek becomes ISO88597Greek by the same rule.
				get {
					const string __id = "ISO8859_7_Greek.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='KU42_Thai']"
			[Register ("KU42_Thai")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable KU42Thai {
				// Reads KU42_Thai; TIS11_Thai and TIS18_Thai are separate constants.
				get {
					const string __id = "KU42_Thai.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='KZ_1048_Kazakhstan']"
			[Register ("KZ_1048_Kazakhstan")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable KZ1048Kazakhstan {
				// Java name KZ_1048_Kazakhstan becomes KZ1048Kazakhstan.
				get {
					const string __id = "KZ_1048_Kazakhstan.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='Katakana']"
			[Register ("Katakana")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable Katakana {
				// Katakana has no underscores, so its Java and C# names are identical.
				get {
					const string __id = "Katakana.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='PC720_Arabic']"
			[Register ("PC720_Arabic")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable PC720Arabic {
				// Reads PC720_Arabic with the same lookup.
				get {
					const string __id = "PC720_Arabic.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='TCVN_3_1_Vietnamese']"
			[Register ("TCVN_3_1_Vietnamese")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable TCVN31Vietnamese {
				// Java name TCVN_3_1_Vietnamese becomes TCVN31Vietnamese; TCVN_3_2_Vietnamese
				// becomes TCVN32Vietnamese.
				get {
					const string __id = "TCVN_3_1_Vietnamese.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='TCVN_3_2_Vietnamese']"
			[Register ("TCVN_3_2_Vietnamese")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable TCVN32Vietnamese {
				// Reads TCVN_3_2_Vietnamese; only its middle digit differs from the previous field
				// name.
				get {
					const string __id = "TCVN_3_2_Vietnamese.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='TIS11_Thai']"
			[Register ("TIS11_Thai")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable TIS11Thai {
				// Reads TIS11_Thai with the same lookup.
				get {
					const string __id = "TIS11_Thai.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='TIS18_Thai']"
			[Register ("TIS18_Thai")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable TIS18Thai {
				// Reads TIS18_Thai with the same lookup.
				get {
					const string __id = "TIS18_Thai.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='User_defined_page']"
			[Register ("User_defined_page")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable UserDefinedPage {
				// Java name User_defined_page becomes UserDefinedPage, with each word capitalised
				// in C#.
				get {
					const string __id = "User_defined_page.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='WCP1250_Latin2']"
			[Register ("WCP1250_Latin2")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable WCP1250Latin2 {
				// Reads WCP1250_Latin2 with the same lookup.
				get {
					const string __id = "WCP1250_Latin2.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='WCP1251_Cyrillic']"
			[Register ("WCP1251_Cyrillic")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable WCP1251Cyrillic {
				// Reads WCP1251_Cyrillic with the same lookup.
				get {
					const string __id = "WCP1251_Cyrillic.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='WCP1253_Greek']"
			[Register ("WCP1253_Greek")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable WCP1253Greek {
				// Reads WCP1253_Greek with the same lookup.
				get {
					const string __id = "WCP1253_Greek.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='WCP1254_Turkish']"
			[Register ("WCP1254_Turkish")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable WCP1254Turkish {
				// Reads WCP1254_Turkish with the same lookup.
				get {
					const string __id = "WCP1254_Turkish.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='WCP1255_Hebrew']"
			[Register ("WCP1255_Hebrew")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable WCP1255Hebrew {
				// Reads WCP1255_Hebrew with the same lookup.
				get {
					const string __id = "WCP1255_Hebrew.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='WCP1256_Arabic']"
			[Register ("WCP1256_Arabic")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable WCP1256Arabic {
				// Reads WCP1256_Arabic with the same lookup.
				get {
					const string __id = "WCP1256_Arabic.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='WCP1257_BalticRim']"
			[Register ("WCP1257_BalticRim")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable WCP1257BalticRim {
				// Reads WCP1257_BalticRim; WPC775_BalticRim below is a separate constant.
				get {
					const string __id = "WCP1257_BalticRim.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='WCP1258_Vietnamese']"
			[Register ("WCP1258_Vietnamese")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable WCP1258Vietnamese {
				// Reads WCP1258_Vietnamese with the same lookup.
				get {
					const string __id = "WCP1258_Vietnamese.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='WPC1252']"
			[Register ("WPC1252")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable Wpc1252 {
				// Java name WPC1252 is recased to Wpc1252 in C#, so searches for the Java spelling
				// will not find the property.
				get {
					const string __id = "WPC1252.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='WPC775_BalticRim']"
			[Register ("WPC775_BalticRim")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable WPC775BalticRim {
				// Java name WPC775_BalticRim becomes WPC775BalticRim in C#.
				get {
					const string __id = "WPC775_BalticRim.Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/field[@name='value']"
			[Register ("value")]
			public int Value {
				// Reads the int value field of this constant directly over JNI; the number comes
				// from that field, not from Java's ordinal().
				get {
					const string __id = "value.I";

					var __v = _members.InstanceFields.GetInt32Value (__id, this);
					return __v;
				}
				// Overwrites the int on the shared constant over JNI; like the CharsetName setter,
				// the change is seen by every holder of that constant.
				set {
					const string __id = "value.I";

					try {
						_members.InstanceFields.SetValue (__id, this, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Declared new with warning CS0109 suppressed so the declaration compiles whether or
			/// not a base class exposes its own class_ref; it returns this enum's JNI class handle.
			/// </summary>
			internal
#pragma warning disable 0109
			new
#pragma warning restore 0109
			static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Points the Java.Lang.Object base at this enum's own member cache.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Threshold members report this enum's Java class and managed type to the runtime, the
			/// same way EscPos does for itself.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Returns the managed type recorded in this enum's _members,
			/// typeof(CharacterCodeTable).
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal so only the runtime creates wrappers, around Java constants that already
			/// exist; C# code obtains constants through the static properties, ValueOf or Values.
			/// </summary>
			internal CharacterCodeTable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;", "")]
			public static unsafe global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable ValueOf (string name)
			{
				// Calls the static Java valueOf with the exact Java constant name, e.g.
				// "CP437_USA_Standard_Europe", not the C# name "CP437USAStandardEurope"; a name
				// Java does not know makes Java throw, and that exception reaches the C# caller.
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// A static call needs no instance; the argument block carries only the name.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the name string's local reference on both success and exception.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CharacterCodeTable']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;", "")]
			public static unsafe global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable[] Values ()
			{
				// Returns all constants in Java declaration order; Java's values() returns a new
				// array each time, and GetArray converts it into a new managed array of wrappers,
				// so callers may modify the result freely.
				const string __id = "values.()[Lcom/github/dralania/escpos/EscPos$CharacterCodeTable;";
				try {
					// Passes null for the arguments because values() takes none.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					return (global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Github.Dralania.Escpos.EscPos.CharacterCodeTable));
				} finally {
				}
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CutMode']"
		[Register ("com/github/dralania/escpos/EscPos$CutMode", DoNotGenerateAcw=true)]
		public sealed class CutMode : global::Java.Lang.Enum {
			/// <summary>
			/// Cache for the CutMode enum, keyed by its nested Java class name and kept apart from
			/// the other enums' caches.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/github/dralania/escpos/EscPos$CutMode", typeof (CutMode));

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CutMode']/field[@name='FULL']"
			[Register ("FULL")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CutMode Full {
				// Reads the FULL constant, exposed in C# as Full; it is one of the two values Cut
				// accepts in this binding.
				get {
					const string __id = "FULL.Lcom/github/dralania/escpos/EscPos$CutMode;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CutMode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CutMode']/field[@name='PART']"
			[Register ("PART")]
			public static global::Com.Github.Dralania.Escpos.EscPos.CutMode Part {
				// Reads the PART constant, exposed in C# as Part, with the same static-field
				// lookup as Full.
				get {
					const string __id = "PART.Lcom/github/dralania/escpos/EscPos$CutMode;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CutMode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CutMode']/field[@name='value']"
			[Register ("value")]
			public int Value {
				// Reads this cut mode's int value field directly over JNI rather than its ordinal.
				get {
					const string __id = "value.I";

					var __v = _members.InstanceFields.GetInt32Value (__id, this);
					return __v;
				}
				// Writes the int value of a shared CutMode constant; every later use of that
				// constant, including by Cut, sees the new number.
				set {
					const string __id = "value.I";

					try {
						_members.InstanceFields.SetValue (__id, this, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Same class_ref pattern as in CharacterCodeTable, returning the CutMode JNI class
			/// handle.
			/// </summary>
			internal
#pragma warning disable 0109
			new
#pragma warning restore 0109
			static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Points the base at the CutMode member cache.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Reports the CutMode Java class to the runtime's dispatch check.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Returns typeof(CutMode) from the cache.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal constructor so wrappers are only made around the existing Java FULL and
			/// PART constants.
			/// </summary>
			internal CutMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CutMode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/github/dralania/escpos/EscPos$CutMode;", "")]
			public static unsafe global::Com.Github.Dralania.Escpos.EscPos.CutMode ValueOf (string name)
			{
				// Java valueOf for CutMode takes "FULL" or "PART" in Java spelling; "Full" is a
				// different string and makes Java throw.
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/github/dralania/escpos/EscPos$CutMode;";
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Static call with only the name as argument.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.CutMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the name's local reference in every case.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.CutMode']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/github/dralania/escpos/EscPos$CutMode;", "")]
			public static unsafe global::Com.Github.Dralania.Escpos.EscPos.CutMode[] Values ()
			{
				// Returns a new managed array of the CutMode constants in Java declaration order.
				const string __id = "values.()[Lcom/github/dralania/escpos/EscPos$CutMode;";
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					return (global::Com.Github.Dralania.Escpos.EscPos.CutMode[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Github.Dralania.Escpos.EscPos.CutMode));
				} finally {
				}
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.PinConnector']"
		[Register ("com/github/dralania/escpos/EscPos$PinConnector", DoNotGenerateAcw=true)]
		public sealed class PinConnector : global::Java.Lang.Enum {
			/// <summary>
			/// Cache for the PinConnector enum, keyed by its nested Java class name.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/github/dralania/escpos/EscPos$PinConnector", typeof (PinConnector));

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.PinConnector']/field[@name='Pin_2']"
			[Register ("Pin_2")]
			public static global::Com.Github.Dralania.Escpos.EscPos.PinConnector Pin2 {
				// Reads the Pin_2 constant, exposed in C# as Pin2; it is one of the two connectors
				// PulsePin can be given in this binding.
				get {
					const string __id = "Pin_2.Lcom/github/dralania/escpos/EscPos$PinConnector;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.PinConnector> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.PinConnector']/field[@name='Pin_5']"
			[Register ("Pin_5")]
			public static global::Com.Github.Dralania.Escpos.EscPos.PinConnector Pin5 {
				// Reads the Pin_5 constant, exposed in C# as Pin5, with the same static-field
				// lookup.
				get {
					const string __id = "Pin_5.Lcom/github/dralania/escpos/EscPos$PinConnector;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.PinConnector> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.PinConnector']/field[@name='value']"
			[Register ("value")]
			public int Value {
				// Reads this connector's int value field directly over JNI.
				get {
					const string __id = "value.I";

					var __v = _members.InstanceFields.GetInt32Value (__id, this);
					return __v;
				}
				// Writes the int value of a shared PinConnector constant, affecting every later
				// PulsePin call that uses that constant.
				set {
					const string __id = "value.I";

					try {
						_members.InstanceFields.SetValue (__id, this, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Same class_ref pattern as the other enums, returning the PinConnector JNI class
			/// handle.
			/// </summary>
			internal
#pragma warning disable 0109
			new
#pragma warning restore 0109
			static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Points the base at the PinConnector member cache.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Reports the PinConnector Java class to the runtime's dispatch check.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Returns typeof(PinConnector) from the cache.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal constructor so wrappers only exist around the Java Pin_2 and Pin_5
			/// constants.
			/// </summary>
			internal PinConnector (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.PinConnector']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/github/dralania/escpos/EscPos$PinConnector;", "")]
			public static unsafe global::Com.Github.Dralania.Escpos.EscPos.PinConnector ValueOf (string name)
			{
				// Java valueOf needs "Pin_2" or "Pin_5" with the underscore; the C# names "Pin2"
				// and "Pin5" are not accepted.
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/github/dralania/escpos/EscPos$PinConnector;";
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Static call whose only argument is the name.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.EscPos.PinConnector> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the name's local reference whether valueOf returned or threw.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos']/class[@name='EscPos.PinConnector']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/github/dralania/escpos/EscPos$PinConnector;", "")]
			public static unsafe global::Com.Github.Dralania.Escpos.EscPos.PinConnector[] Values ()
			{
				// Returns a new managed array of the PinConnector constants in Java declaration
				// order.
				const string __id = "values.()[Lcom/github/dralania/escpos/EscPos$PinConnector;";
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					return (global::Com.Github.Dralania.Escpos.EscPos.PinConnector[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Github.Dralania.Escpos.EscPos.PinConnector));
				} finally {
				}
			}

		}

		/// <summary>
		/// Mirrors the int constants of the implemented IEscPosConst Java interface as C# consts,
		/// so they can be used without going through JNI. Being const, the values are compiled into
		/// callers; changing one here requires recompiling every assembly that uses it.
		/// </summary>
		public static class InterfaceConsts {
			/// <summary>
			/// 27 is the ASCII ESC control code.
			/// </summary>
			[Register ("ESC")]
			public const int Esc = 27;

			/// <summary>
			/// 29 is the ASCII GS (group separator) control code.
			/// </summary>
			[Register ("GS")]
			public const int Gs = 29;

			/// <summary>
			/// 10 is the ASCII line feed.
			/// </summary>
			[Register ("LF")]
			public const int Lf = 10;

			/// <summary>
			/// 0 is the ASCII NUL byte.
			/// </summary>
			[Register ("NUL")]
			public const int Nul = 0;
		}

	}
}
