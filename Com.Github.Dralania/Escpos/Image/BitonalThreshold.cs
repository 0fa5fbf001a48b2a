/*
 * Wraps the Java class com/github/dralania/escpos/image/BitonalThreshold as a managed Bitonal
 * subclass that overrides only zeroOrOne. Its public constructors create the Java object, either
 * with no arguments or with one int threshold, and ZeroOrOne forwards its six ints to the Java
 * method. Java calls to zeroOrOne return through n_ZeroOrOne_IIIIII to the managed virtual, so a
 * C# subclass can replace the Java behaviour.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Github.Dralania.Escpos.Image {
	[Register ("com/github/dralania/escpos/image/BitonalThreshold", DoNotGenerateAcw = true)]
	public class BitonalThreshold : Bitonal {
		/// <summary>
		/// Shared by every instance. Each constructor and call in this class resolves its Java
		/// member through this table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/github/dralania/escpos/image/BitonalThreshold", typeof (BitonalThreshold));

		static Delegate cb_zeroOrOne_IIIIII;

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected BitonalThreshold (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public unsafe BitonalThreshold () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips Java construction when a handle already exists for this wrapper, so no second
			// Java instance is created.
			if (Handle != IntPtr.Zero)
				return;

			var lref = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (lref.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		[Register (".ctor", "(I)V", "")]
		public unsafe BitonalThreshold (int threshold) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The threshold is passed as the only (I)V argument. No managed check is applied, so
			// any range rule is up to the Java constructor.
			JniArgumentValue* args = stackalloc JniArgumentValue [1];
			args [0] = new JniArgumentValue (threshold);
			var lref = _members.InstanceMethods.StartCreateInstance ("(I)V", GetType (), args);
			SetHandle (lref.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(I)V", this, args);
		}

		static Delegate GetZeroOrOne_IIIIIIHandler ()
		{
			// The delegate is built on first request and kept in the static field, so later
			// lookups reuse it.
			if (cb_zeroOrOne_IIIIII == null)
				cb_zeroOrOne_IIIIII = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPIIIIII_I (n_ZeroOrOne_IIIIII));
			return cb_zeroOrOne_IIIIII;
		}

		/// <summary>
		/// Java calls land here. The peer lookup uses DoNotTransfer because the reference still
		/// belongs to the Java caller.
		/// </summary>
		static int n_ZeroOrOne_IIIIII (IntPtr jnienv, IntPtr native__this, int alpha, int red, int green, int blue, int x, int y)
		{
			var self = Java.Lang.Object.GetObject<BitonalThreshold> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return self.ZeroOrOne (alpha, red, green, blue, x, y);
		}

		[Register ("zeroOrOne", "(IIIIII)I", "GetZeroOrOne_IIIIIIHandler")]
		public override unsafe int ZeroOrOne (int alpha, int red, int green, int blue, int x, int y)
		{
			// Passes six ints in signature order (alpha, red, green, blue, x, y) and returns the
			// result of the Java zeroOrOne as it comes.
			JniArgumentValue* args = stackalloc JniArgumentValue [6];
			args [0] = new JniArgumentValue (alpha);
			args [1] = new JniArgumentValue (red);
			args [2] = new JniArgumentValue (green);
			args [3] = new JniArgumentValue (blue);
			args [4] = new JniArgumentValue (x);
			args [5] = new JniArgumentValue (y);
			return _members.InstanceMethods.InvokeVirtualInt32Method ("zeroOrOne.(IIIIII)I", this, args);
		}
	}
}
