/*
 * Binds the abstract Java class Bitonal so .NET code can both call it and subclass it.
 * GetBitonalVal sends an ICoffeeImage and x, y coordinates to the Java getBitonalVal and returns
 * its int. ZeroOrOne takes six ints and is abstract: a managed subclass overrides it, and Java
 * reaches that override through the registered handler and n_ZeroOrOne. BitonalInvoker is the
 * concrete type used to wrap a Java Bitonal that has no managed subclass; it forwards ZeroOrOne to
 * the Java implementation.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Github.Dralania.Escpos.Image {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='Bitonal']"
	[global::Android.Runtime.Register ("com/github/dralania/escpos/image/Bitonal", DoNotGenerateAcw=true)]
	public abstract class Bitonal : global::Java.Lang.Object {
		/// <summary>
		/// JNI class handle for the Java Bitonal class; ThresholdClass returns it.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
		/// <summary>
		/// Lookup table for Bitonal's method IDs; BitonalInvoker keeps its own table for the same
		/// Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/github/dralania/escpos/image/Bitonal", typeof (global::Com.Github.Dralania.Escpos.Image.Bitonal));
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
		/// <summary>
		/// Used by the runtime to wrap an existing Java object; transfer says who owns the
		/// reference.
		/// </summary>
		protected Bitonal (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='Bitonal']/constructor[@name='Bitonal' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe Bitonal () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java object is already attached, no new one is created.
			if (Handle != IntPtr.Zero)
				return;

			try {

				// Creates the Java object as the actual managed type's registered class. For a
				// managed subclass, that registered class must supply zeroOrOne, since Bitonal is
				// abstract on the Java side too.
				var __id = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='Bitonal']/method[@name='getBitonalVal' and count(parameter)=3 and parameter[1][@type='com.github.dralania.escpos.image.CoffeeImage'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("getBitonalVal", "(Lcom/github/dralania/escpos/image/CoffeeImage;II)I", "GetGetBitonalVal_Lcom_github_dralania_escpos_image_CoffeeImage_IIHandler")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Lint", "G0001:XA Native Method", Justification = "Naming.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Lint", "G0004:Loop attaches a local JNI ref", Justification = "Unsure how to detect this.")]
		public virtual unsafe int GetBitonalVal (global::Com.Github.Dralania.Escpos.Image.ICoffeeImage image, int x, int y)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// The image is passed as its Java handle. A non-null ICoffeeImage must therefore
				// be a Java.Lang.Object, or the cast throws InvalidCastException before any JNI
				// call.
				__args [0] = new JniArgumentValue ((image == null) ? IntPtr.Zero : ((global::Java.Lang.Object) image).Handle);
				__args [1] = new JniArgumentValue (x);
				__args [2] = new JniArgumentValue (y);
				// x and y pass through as Java ints unchanged; the int result is returned as-is.
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getBitonalVal.(Lcom/github/dralania/escpos/image/CoffeeImage;II)I", this, __args);
				return __rm;
			} finally {
					// Keeps image alive until Java has finished with its handle.
					GC.KeepAlive (image);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to getBitonalVal, built once by the handler below.
		/// </summary>
		static Delegate cb_getBitonalVal_Lcom_github_dralania_escpos_image_CoffeeImage_II;
		#pragma warning disable 0169
		/// <summary>
		/// Handler named in the Register attribute of GetBitonalVal; the runtime uses it when a
		/// managed subclass overrides that method.
		/// </summary>
		static Delegate GetGetBitonalVal_Lcom_github_dralania_escpos_image_CoffeeImage_IIHandler ()
		{
			if (cb_getBitonalVal_Lcom_github_dralania_escpos_image_CoffeeImage_II == null)
				cb_getBitonalVal_Lcom_github_dralania_escpos_image_CoffeeImage_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_I) n_GetBitonalVal_Lcom_github_dralania_escpos_image_CoffeeImage_II);
			return cb_getBitonalVal_Lcom_github_dralania_escpos_image_CoffeeImage_II;
		}

		/// <summary>
		/// Java-side entry for getBitonalVal. It resolves this and image to managed peers without
		/// taking ownership and calls the managed method with x and y unchanged.
		/// </summary>
		static int n_GetBitonalVal_Lcom_github_dralania_escpos_image_CoffeeImage_II (IntPtr jnienv, IntPtr native__this, IntPtr native_image, int x, int y)
		{
			global::Com.Github.Dralania.Escpos.Image.Bitonal __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.Bitonal> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Github.Dralania.Escpos.Image.ICoffeeImage image = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.ICoffeeImage> (native_image, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.GetBitonalVal (image, x, y);
			return __ret;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.dralania.escpos.image']/class[@name='Bitonal']/method[@name='zeroOrOne' and count(parameter)=6 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='int']]"
		[Register ("zeroOrOne", "(IIIIII)I", "GetZeroOrOne_IIIIIIHandler")]
		public abstract int ZeroOrOne (int p0, int p1, int p2, int p3, int p4, int p5);

		/// <summary>
		/// Cached delegate for Java calls to zeroOrOne.
		/// </summary>
		static Delegate cb_zeroOrOne_IIIIII;
		#pragma warning disable 0169
		/// <summary>
		/// Handler named in the Register attributes of both ZeroOrOne declarations; it builds the
		/// delegate once.
		/// </summary>
		static Delegate GetZeroOrOne_IIIIIIHandler ()
		{
			if (cb_zeroOrOne_IIIIII == null)
				cb_zeroOrOne_IIIIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIIIII_I) n_ZeroOrOne_IIIIII);
			return cb_zeroOrOne_IIIIII;
		}

		/// <summary>
		/// Java-side entry for zeroOrOne. The managed override on the peer runs with p0 to p5
		/// passed through in order.
		/// </summary>
		static int n_ZeroOrOne_IIIIII (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3, int p4, int p5)
		{
			global::Com.Github.Dralania.Escpos.Image.Bitonal __this = global::Java.Lang.Object.GetObject<global::Com.Github.Dralania.Escpos.Image.Bitonal> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ZeroOrOne (p0, p1, p2, p3, p4, p5);
		}
		#pragma warning restore 0169

	}

	/// <summary>
	/// Registered to the same Java class, so the runtime can use this concrete type to wrap a Java
	/// Bitonal instance; abstract Bitonal itself cannot be instantiated for that.
	/// </summary>
	[global::Android.Runtime.Register ("com/github/dralania/escpos/image/Bitonal", DoNotGenerateAcw=true)]
	internal class BitonalInvoker : Bitonal {

		/// <summary>
		/// Used only to wrap Java objects that already exist; it never creates a Java instance.
		/// </summary>
		public BitonalInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns the invoker's own table, so ThresholdType below reports BitonalInvoker as
			// the managed peer type.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		[Register ("zeroOrOne", "(IIIIII)I", "GetZeroOrOne_IIIIIIHandler")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Lint", "G0001:XA Native Method", Justification = "Naming.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Lint", "G0004:Loop attaches a local JNI ref", Justification = "Unsure how to detect this.")]
		public override unsafe int ZeroOrOne (int p0, int p1, int p2, int p3, int p4, int p5)
		{
			// Packs the six ints into JNI arguments in the same order as the (IIIIII) signature.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (p4);
				__args [5] = new JniArgumentValue (p5);
				// Dispatches virtually, so the Java object's own zeroOrOne implementation runs.
				int __rm = _members.InstanceMethods.InvokeAbstractInt32Method ("zeroOrOne.(IIIIII)I", this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Keyed to the same Java class as Bitonal but with BitonalInvoker as its managed type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/github/dralania/escpos/image/Bitonal", typeof (BitonalInvoker));
	}
}
