/*
 * Exposes the Java class com/github/dralania/escpos/image/BitonalOrderedDither to managed code as
 * a subclass of Bitonal. Each constructor and method packs its arguments into JNI argument values
 * and invokes the matching Java member through the shared _members table. The n_ methods carry
 * calls the other way. When Java calls setDitherMatrix or zeroOrOne on an object with a managed
 * peer, the delegate from the matching Get...Handler finds the managed instance and forwards the
 * call to the C# virtual, so a managed override takes effect when Java calls the method.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Github.Dralania.Escpos.Image {
	[Register ("com/github/dralania/escpos/image/BitonalOrderedDither", DoNotGenerateAcw = true)]
	public class BitonalOrderedDither : Bitonal {
		/// <summary>
		/// Ties this type to its Java class. Every constructor, property and method below resolves
		/// its Java member through this table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/github/dralania/escpos/image/BitonalOrderedDither", typeof (BitonalOrderedDither));

		/// <summary>
		/// These are created on first request by the handler getters below and reused afterwards,
		/// so the JNI callback wrappers stay referenced by the type.
		/// </summary>
		static Delegate cb_setDitherMatrix_arrayarrayI;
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

		/// <summary>
		/// Wraps an already existing Java object. The transfer value decides whether this wrapper
		/// takes over the given reference.
		/// </summary>
		protected BitonalOrderedDither (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public unsafe BitonalOrderedDither () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means a Java instance exists for this wrapper, so
			// creating a second one is skipped.
			if (Handle != IntPtr.Zero)
				return;

			// Passing GetType() lets a managed subclass instantiate its own Java class instead of
			// the base one. SetHandle takes ownership of the local reference before
			// FinishCreateInstance runs the Java constructor.
			var lref = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (lref.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		[Register (".ctor", "(II)V", "")]
		public unsafe BitonalOrderedDither (int matrixWidth, int matrixHeight) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Arguments follow the (II)V signature: width first, then height.
			JniArgumentValue* args = stackalloc JniArgumentValue [2];
			args [0] = new JniArgumentValue (matrixWidth);
			args [1] = new JniArgumentValue (matrixHeight);
			var lref = _members.InstanceMethods.StartCreateInstance ("(II)V", GetType (), args);
			SetHandle (lref.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(II)V", this, args);
		}

		[Register (".ctor", "(IIII)V", "")]
		public unsafe BitonalOrderedDither (int matrixWidth, int matrixHeight, int thresholdMin, int thresholdMax) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The order must match (IIII)V: matrix width, matrix height, thresholdMin,
			// thresholdMax. Because all four are int, swapping any of them would still compile and
			// pass the wrong values.
			JniArgumentValue* args = stackalloc JniArgumentValue [4];
			args [0] = new JniArgumentValue (matrixWidth);
			args [1] = new JniArgumentValue (matrixHeight);
			args [2] = new JniArgumentValue (thresholdMin);
			args [3] = new JniArgumentValue (thresholdMax);
			var lref = _members.InstanceMethods.StartCreateInstance ("(IIII)V", GetType (), args);
			SetHandle (lref.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(IIII)V", this, args);
		}

		static Delegate GetSetDitherMatrix_arrayarrayIHandler ()
		{
			if (cb_setDitherMatrix_arrayarrayI == null)
				cb_setDitherMatrix_arrayarrayI = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetDitherMatrix_arrayarrayI));
			return cb_setDitherMatrix_arrayarrayI;
		}

		/// <summary>
		/// This is the entry point when Java calls setDitherMatrix. It converts the Java int[][]
		/// into a managed jagged array, runs the managed override, then copies the managed contents
		/// back so any edits the override made reach the Java array.
		/// </summary>
		static void n_SetDitherMatrix_arrayarrayI (IntPtr jnienv, IntPtr native__this, IntPtr native_ditherMatrix)
		{
			var self = Java.Lang.Object.GetObject<BitonalOrderedDither> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var ditherMatrix = (int[][]) JNIEnv.GetArray (native_ditherMatrix, JniHandleOwnership.DoNotTransfer, typeof (int[]));
			self.SetDitherMatrix (ditherMatrix);
			if (ditherMatrix != null)
				JNIEnv.CopyArray<int[]> (ditherMatrix, native_ditherMatrix);
		}

		[Register ("setDitherMatrix", "([[I)V", "GetSetDitherMatrix_arrayarrayIHandler")]
		public virtual unsafe void SetDitherMatrix (int[][] ditherMatrix)
		{
			// Java receives a newly created Java copy of the matrix, not the managed array itself.
			IntPtr native_ditherMatrix = JNIEnv.NewArray<int[]> (ditherMatrix);
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [1];
				args [0] = new JniArgumentValue (native_ditherMatrix);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setDitherMatrix.([[I)V", this, args);
			} finally {
				// After the call, the Java array is copied back into the caller's array, so
				// changes made on the Java side show up in ditherMatrix before the local reference
				// is released.
				if (ditherMatrix != null) {
					JNIEnv.CopyArray<int[]> (native_ditherMatrix, ditherMatrix);
					JNIEnv.DeleteLocalRef (native_ditherMatrix);
				}
				// Keeps the managed array reachable until both the Java call and the copy back
				// have finished.
				GC.KeepAlive (ditherMatrix);
			}
		}

		static Delegate GetZeroOrOne_IIIIIIHandler ()
		{
			if (cb_zeroOrOne_IIIIII == null)
				cb_zeroOrOne_IIIIII = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPIIIIII_I (n_ZeroOrOne_IIIIII));
			return cb_zeroOrOne_IIIIII;
		}

		/// <summary>
		/// Runs when Java calls zeroOrOne. It looks up the managed peer without taking ownership of
		/// the caller's reference and returns whatever the managed ZeroOrOne returns.
		/// </summary>
		static int n_ZeroOrOne_IIIIII (IntPtr jnienv, IntPtr native__this, int alpha, int red, int green, int blue, int x, int y)
		{
			var self = Java.Lang.Object.GetObject<BitonalOrderedDither> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return self.ZeroOrOne (alpha, red, green, blue, x, y);
		}

		[Register ("zeroOrOne", "(IIIIII)I", "GetZeroOrOne_IIIIIIHandler")]
		public override unsafe int ZeroOrOne (int alpha, int red, int green, int blue, int x, int y)
		{
			// The pixel channels and coordinates are passed in signature order: alpha, red, green,
			// blue, x, y. The int result of the Java zeroOrOne is returned unchanged.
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
