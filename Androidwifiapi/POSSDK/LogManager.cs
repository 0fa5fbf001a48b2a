/*
 * Exposes the static members of the Java class POSSDK/LogManager to C# through JNI, so managed
 * code can set up logging with a context and file name, write plain or level-tagged messages,
 * query free internal memory and read or set the FILE_NAME field. Every member resolves its Java
 * counterpart through the shared _members table, keyed by the Java name and JNI type signature.
 * Each string argument becomes a JNI local reference before the call and is deleted in a finally
 * block, so no reference leaks when the Java side throws.
 */
using System;
using System.Text;

using Android.Runtime;
using Java.Interop;

namespace POSSDK
{
	/// <summary>
	/// DoNotGenerateAcw=true means no Android callable wrapper is produced for this class, because
	/// it wraps a Java class that already exists.
	/// </summary>
	[global::Android.Runtime.Register ("POSSDK/LogManager", DoNotGenerateAcw=true)]
	public class LogManager : global::Java.Lang.Object
	{

		[global::System.Runtime.Versioning.SupportedOSPlatform ("maccatalyst")]
		[global::System.Runtime.Versioning.SupportedOSPlatform ("ios")]
		[global::System.Runtime.Versioning.SupportedOSPlatform ("tvos")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute ("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break functionality when trimming application code", Justification = "The native Android.Runtime.JavaProxyThrowable constructor is preserved (see https://github.com/dotnet/android/blob/main/src/Mono.Android/Android.Runtime/JavaProxyThrowable.cs#L35-L43)")]
		public static unsafe long AvailableInternalMemorySize {
			[Register ("getAvailableInternalMemorySize", "()J", "")]
			get {
				try {
					// The signature "()J" means no arguments and a Java long result, which maps
					// directly to C# long, so the argument pointer is null.
					var __rm = _members.StaticMethods.InvokeInt64Method ("getAvailableInternalMemorySize.()J", null);
					return __rm;
				} finally {
				}
			}
		}

		[global::System.Runtime.Versioning.SupportedOSPlatform ("maccatalyst")]
		[global::System.Runtime.Versioning.SupportedOSPlatform ("ios")]
		[global::System.Runtime.Versioning.SupportedOSPlatform ("tvos")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute ("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break functionality when trimming application code", Justification = "The native Android.Runtime.JavaProxyThrowable constructor is preserved (see https://github.com/dotnet/android/blob/main/src/Mono.Android/Android.Runtime/JavaProxyThrowable.cs#L35-L43)")]
		[Register ("init", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
		public static unsafe void Init (global::Android.Content.Context? contexts, string? log_file_name)
		{
			// The local reference is created before the try so that the finally block can always
			// delete it.
			IntPtr native_log_file_name = JNIEnv.NewString (log_file_name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null context is passed to Java as a null reference instead of dereferencing a
				// missing handle.
				__args [0] = new JniArgumentValue ((contexts == null) ? IntPtr.Zero : ((global::Java.Lang.Object) contexts).Handle);
				__args [1] = new JniArgumentValue (native_log_file_name);
				_members.StaticMethods.InvokeVoidMethod ("init.(Landroid/content/Context;Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_log_file_name);
				// KeepAlive stops the managed context from being collected, and its Java handle
				// released, before the Java call has returned.
				GC.KeepAlive (contexts);
			}
		}

		[global::System.Runtime.Versioning.SupportedOSPlatform ("maccatalyst")]
		[global::System.Runtime.Versioning.SupportedOSPlatform ("ios")]
		[global::System.Runtime.Versioning.SupportedOSPlatform ("tvos")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute ("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break functionality when trimming application code", Justification = "The native Android.Runtime.JavaProxyThrowable constructor is preserved (see https://github.com/dotnet/android/blob/main/src/Mono.Android/Android.Runtime/JavaProxyThrowable.cs#L35-L43)")]
		[Register ("write", "(Ljava/lang/String;)Z", "")]
		public static unsafe bool Write (string? str)
		{
			IntPtr native_str = JNIEnv.NewString (str);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_str);
				// The Java method's boolean result is returned unchanged.
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("write.(Ljava/lang/String;)Z", __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_str);
			}
		}

		[global::System.Runtime.Versioning.SupportedOSPlatform ("maccatalyst")]
		[global::System.Runtime.Versioning.SupportedOSPlatform ("ios")]
		[global::System.Runtime.Versioning.SupportedOSPlatform ("tvos")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute ("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break functionality when trimming application code", Justification = "The native Android.Runtime.JavaProxyThrowable constructor is preserved (see https://github.com/dotnet/android/blob/main/src/Mono.Android/Android.Runtime/JavaProxyThrowable.cs#L35-L43)")]
		[Register ("writeLog", "(Ljava/lang/String;Ljava/lang/String;)Z", "")]
		public static unsafe bool WriteLog (string? level, string? message)
		{
			// Both local references are released in the finally block, whether the call returns or
			// throws.
			IntPtr native_level = JNIEnv.NewString (level);
			IntPtr native_message = JNIEnv.NewString (message);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_level);
				__args [1] = new JniArgumentValue (native_message);
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("writeLog.(Ljava/lang/String;Ljava/lang/String;)Z", __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_level);
				JNIEnv.DeleteLocalRef (native_message);
			}
		}

		[global::System.Runtime.Versioning.SupportedOSPlatform ("maccatalyst")]
		[global::System.Runtime.Versioning.SupportedOSPlatform ("ios")]
		[global::System.Runtime.Versioning.SupportedOSPlatform ("tvos")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute ("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break functionality when trimming application code", Justification = "The native Android.Runtime.JavaProxyThrowable constructor is preserved (see https://github.com/dotnet/android/blob/main/src/Mono.Android/Android.Runtime/JavaProxyThrowable.cs#L35-L43)")]
		[Register ("FILE_NAME")]
		public static string FileName {
			get {
				// Field keys follow the form name.descriptor, where "Ljava/lang/String;" is the
				// JNI descriptor for java.lang.String.
				const string __id = "FILE_NAME.Ljava/lang/String;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				// TransferLocalRef hands the field's local reference to GetString, which releases
				// it after copying the text into a managed string.
				return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			set {
				const string __id = "FILE_NAME.Ljava/lang/String;";

				IntPtr native_value = JNIEnv.NewString (value);
				try {
					// The static field holds its own reference to the Java string, so deleting the
					// local reference afterwards leaves the field set.
					_members.StaticFields.SetValue (__id, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Returns the JNI handle of the Java class, the same handle that ThresholdClass returns
		/// below.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute ("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break functionality when trimming application code", Justification = "The native Android.Runtime.JavaProxyThrowable constructor is preserved (see https://github.com/dotnet/android/blob/main/src/Mono.Android/Android.Runtime/JavaProxyThrowable.cs#L35-L43)")]
		[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// The base Java.Lang.Object uses the threshold class and type to tell this binding
			// apart from managed subclasses of it.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap an existing Java instance, and transfer says
		/// whether the wrapper takes ownership of the handle.
		/// </summary>
		protected LogManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// A single static member table caches the Java class and method and field lookups, and
		/// every static member above goes through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("POSSDK/LogManager", typeof (LogManager));
	}
}
