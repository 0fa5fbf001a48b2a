/*
 * Wraps the Java class POSAPI/POSInterfaceAPI through JNI so managed code can open a device
 * through one of several overloads, read, write, search ports and close it, each call returning
 * the Java method's int unchanged. Every public method turns its arguments into JniArgumentValue
 * entries, invokes the Java method through the shared _members table by its signature string, then
 * releases the local references it made. For array arguments it copies the Java array back into
 * the managed array. Each Java method also has a cached delegate and a static n_ callback, so a
 * managed subclass override is reached when Java calls that method.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace POSAPI
{
    // Metadata.xml XPath class reference: path="/api/package[@name='POSAPI']/class[@name='POSInterfaceAPI']"
    [global::Android.Runtime.Register("POSAPI/POSInterfaceAPI", DoNotGenerateAcw = true)]
    public class POSInterfaceAPI : global::Java.Lang.Object
    {

        /// <summary>
        /// Returns the JNI class handle held by _members; "new" hides the inherited member of the
        /// same name, so code asking this type gets this class's handle.
        /// </summary>
        internal static new IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Used when wrapping a Java object that already exists; transfer tells the runtime whether
        /// this wrapper takes over the given reference or leaves it to its owner.
        /// </summary>
        protected POSInterfaceAPI (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// One lookup table per class that caches JNI method IDs by signature strings such as
        /// "OpenDevice.(II)I"; static readonly, so every instance shares it. A subclass declares
        /// its own table rather than reusing this one.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("POSAPI/POSInterfaceAPI", typeof (POSInterfaceAPI));

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            // Hands the base Java.Lang.Object machinery this class's table, so lookups done on its
            // behalf resolve against POSAPI/POSInterfaceAPI.
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            // Java class handle the runtime compares against the instance's actual type when it
            // decides how to dispatch an invocation.
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            // Managed counterpart of ThresholdClass; together they let the runtime tell an exact
            // POSInterfaceAPI instance from a managed subclass.
            get { return _members.ManagedPeerType; }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='POSAPI']/class[@name='POSInterfaceAPI']/field[@name='ERR_PARAM']"
        [Register ("ERR_PARAM")]
        public const int ErrParam = (int) 1002;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSAPI']/class[@name='POSInterfaceAPI']/field[@name='ERR_PROCESSING']"
        [Register ("ERR_PROCESSING")]
        public const int ErrProcessing = (int) 1001;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSAPI']/class[@name='POSInterfaceAPI']/field[@name='POS_SUCCESS']"
        [Register ("POS_SUCCESS")]
        public const int PosSuccess = (int) 1000;

        // Metadata.xml XPath constructor reference: path="/api/package[@name='POSAPI']/class[@name='POSInterfaceAPI']/constructor[@name='POSInterfaceAPI' and count(parameter)=0]"
        [Register (".ctor", "()V", "")]
        public unsafe POSInterfaceAPI () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero Handle means a Java peer is already bound, for example when the runtime
            // created this object for an existing Java instance, so no second Java object is made.
            if (Handle != IntPtr.Zero)
                return;

            try {
                JniObjectReference o;
                // Starts creating the Java object for the no-argument constructor "()V"; passing
                // GetType() lets a managed subclass get an instance of its own Java type.
                o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
                // Binds the new reference to this wrapper before construction finishes, taking
                // over the local reference so the caller does not release it.
                SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
                // Completes the constructor call started above. This call and StartCreateInstance
                // must run in this order, with SetHandle between them.
                _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
            } finally {
            }
        }

        /// <summary>
        /// Delegate created on first request and then reused for every later lookup of the
        /// CloseDevice callback.
        /// </summary>
        static Delegate cb_CloseDevice;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on CloseDevice; the runtime calls it when it registers
        /// native methods for a managed subclass. CreateDelegate wraps n_CloseDevice so a managed
        /// exception is not left to cross into Java unhandled.
        /// </summary>
        static Delegate GetCloseDeviceHandler ()
        {
            if (cb_CloseDevice == null)
                cb_CloseDevice = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_CloseDevice);
            return cb_CloseDevice;
        }

        /// <summary>
        /// Entry point when Java calls CloseDevice on an object that has a managed peer. The peer
        /// is looked up without taking over native__this, and the call goes through the virtual
        /// method, so a managed override runs.
        /// </summary>
        static int n_CloseDevice (IntPtr jnienv, IntPtr native__this)
        {
            global::POSAPI.POSInterfaceAPI __this = global::Java.Lang.Object.GetObject<global::POSAPI.POSInterfaceAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.CloseDevice ();
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSAPI']/class[@name='POSInterfaceAPI']/method[@name='CloseDevice' and count(parameter)=0]"
        [Register ("CloseDevice", "()I", "GetCloseDeviceHandler")]
        public virtual unsafe int CloseDevice ()
        {
            try {
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("CloseDevice.()I", this, null);
                return __rm;
            } finally {
            }
        }

        /// <summary>
        /// Cached delegate for the no-argument OpenDevice callback, filled by GetOpenDeviceHandler
        /// on first use.
        /// </summary>
        static Delegate cb_OpenDevice;
#pragma warning disable 0169
        /// <summary>
        /// Handler for the "()I" overload only; each OpenDevice overload has its own handler,
        /// delegate and signature, so the correct Java method is bound.
        /// </summary>
        static Delegate GetOpenDeviceHandler ()
        {
            if (cb_OpenDevice == null)
                cb_OpenDevice = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_OpenDevice);
            return cb_OpenDevice;
        }

        /// <summary>
        /// Routes a Java call of OpenDevice() to the managed peer's virtual OpenDevice() and
        /// returns its int to Java.
        /// </summary>
        static int n_OpenDevice (IntPtr jnienv, IntPtr native__this)
        {
            global::POSAPI.POSInterfaceAPI __this = global::Java.Lang.Object.GetObject<global::POSAPI.POSInterfaceAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.OpenDevice ();
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSAPI']/class[@name='POSInterfaceAPI']/method[@name='OpenDevice' and count(parameter)=0]"
        [Register ("OpenDevice", "()I", "GetOpenDeviceHandler")]
        public virtual unsafe int OpenDevice ()
        {
            try {
                // The signature string chooses the Java overload; overload resolution on the C#
                // side alone would not tell JNI which OpenDevice to call.
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("OpenDevice.()I", this, null);
                return __rm;
            } finally {
            }
        }

        /// <summary>
        /// Cached delegate for the two-int OpenDevice callback.
        /// </summary>
        static Delegate cb_OpenDevice_II;
#pragma warning disable 0169
        /// <summary>
        /// Creates the delegate once with the PPII_I marshaller shape, which matches env, this and
        /// two ints returning an int.
        /// </summary>
        static Delegate GetOpenDevice_IIHandler ()
        {
            if (cb_OpenDevice_II == null)
                cb_OpenDevice_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_I) n_OpenDevice_II);
            return cb_OpenDevice_II;
        }

        /// <summary>
        /// Java passes Vid and Pid as plain ints, which need no conversion and go straight to the
        /// managed overload.
        /// </summary>
        static int n_OpenDevice_II (IntPtr jnienv, IntPtr native__this, int Vid, int Pid)
        {
            global::POSAPI.POSInterfaceAPI __this = global::Java.Lang.Object.GetObject<global::POSAPI.POSInterfaceAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.OpenDevice (Vid, Pid);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSAPI']/class[@name='POSInterfaceAPI']/method[@name='OpenDevice' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
        [Register ("OpenDevice", "(II)I", "GetOpenDevice_IIHandler")]
        public virtual unsafe int OpenDevice (int Vid, int Pid)
        {
            try {
                // Two slots in the same order as the "(II)I" signature; swapping the lines below
                // would swap the two values the Java side receives.
                var __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (Vid);
                __args [1] = new JniArgumentValue (Pid);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("OpenDevice.(II)I", this, __args);
                return __rm;
            } finally {
            }
        }

        /// <summary>
        /// Cached delegate for the OpenDevice(File, int) callback.
        /// </summary>
        static Delegate cb_OpenDevice_Ljava_io_File_I;
#pragma warning disable 0169
        /// <summary>
        /// Uses the PPLI_I shape: one object reference followed by one int.
        /// </summary>
        static Delegate GetOpenDevice_Ljava_io_File_IHandler ()
        {
            if (cb_OpenDevice_Ljava_io_File_I == null)
                cb_OpenDevice_Ljava_io_File_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_I) n_OpenDevice_Ljava_io_File_I);
            return cb_OpenDevice_Ljava_io_File_I;
        }

        /// <summary>
        /// Turns the Java File reference into a managed wrapper without taking it over. A null
        /// reference from Java arrives as a null device.
        /// </summary>
        static int n_OpenDevice_Ljava_io_File_I (IntPtr jnienv, IntPtr native__this, IntPtr native_device, int baudrate)
        {
            global::POSAPI.POSInterfaceAPI __this = global::Java.Lang.Object.GetObject<global::POSAPI.POSInterfaceAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Nullable because Java may pass null; the managed override receives that null as is.
            global::Java.IO.File? device = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_device, JniHandleOwnership.DoNotTransfer);
            int __ret = __this.OpenDevice (device, baudrate);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSAPI']/class[@name='POSInterfaceAPI']/method[@name='OpenDevice' and count(parameter)=2 and parameter[1][@type='java.io.File'] and parameter[2][@type='int']]"
        [Register ("OpenDevice", "(Ljava/io/File;I)I", "GetOpenDevice_Ljava_io_File_IHandler")]
        public virtual unsafe int OpenDevice (global::Java.IO.File? device, int baudrate)
        {
            try {
                var __args = stackalloc JniArgumentValue [2];
                // A null device is sent as a zero handle, which Java sees as a null argument;
                // otherwise the wrapper's existing Java reference is passed directly.
                __args [0] = new JniArgumentValue (device == null ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
                __args [1] = new JniArgumentValue (baudrate);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("OpenDevice.(Ljava/io/File;I)I", this, __args);
                return __rm;
            } finally {
                // Keeps the device wrapper reachable until the Java call has returned, so its Java
                // reference is not released while it is still in use.
                GC.KeepAlive (device);
            }
        }

        /// <summary>
        /// Cached delegate for the OpenDevice(String) callback.
        /// </summary>
        static Delegate cb_OpenDevice_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Uses the PPL_I shape, one object reference, matching the "(Ljava/lang/String;)I"
        /// overload.
        /// </summary>
        static Delegate GetOpenDevice_Ljava_lang_String_Handler ()
        {
            if (cb_OpenDevice_Ljava_lang_String_ == null)
                cb_OpenDevice_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_OpenDevice_Ljava_lang_String_);
            return cb_OpenDevice_Ljava_lang_String_;
        }

        /// <summary>
        /// Converts the Java string to a managed string before calling the override; the Java
        /// reference itself stays owned by the caller.
        /// </summary>
        static int n_OpenDevice_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_macAddress)
        {
            global::POSAPI.POSInterfaceAPI __this = global::Java.Lang.Object.GetObject<global::POSAPI.POSInterfaceAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? macAddress = JNIEnv.GetString (native_macAddress, JniHandleOwnership.DoNotTransfer);
            int __ret = __this.OpenDevice (macAddress);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSAPI']/class[@name='POSInterfaceAPI']/method[@name='OpenDevice' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("OpenDevice", "(Ljava/lang/String;)I", "GetOpenDevice_Ljava_lang_String_Handler")]
        public virtual unsafe int OpenDevice (string? macAddress)
        {
            // Creates a JNI local reference to a Java copy of macAddress. It must be released,
            // which the finally block does even if the call throws.
            IntPtr native_macAddress = JNIEnv.NewString (macAddress);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_macAddress);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("OpenDevice.(Ljava/lang/String;)I", this, __args);
                return __rm;
            } finally {
                // Releases the string's local reference; without this, repeated calls on one
                // thread keep adding local references until the Java call returns control.
                JNIEnv.DeleteLocalRef (native_macAddress);
            }
        }

        /// <summary>
        /// Cached delegate for the OpenDevice(String, int) callback.
        /// </summary>
        static Delegate cb_OpenDevice_Ljava_lang_String_I;
#pragma warning disable 0169
        /// <summary>
        /// Shares the PPLI_I shape with the File overload but binds to the "(Ljava/lang/String;I)I"
        /// signature.
        /// </summary>
        static Delegate GetOpenDevice_Ljava_lang_String_IHandler ()
        {
            if (cb_OpenDevice_Ljava_lang_String_I == null)
                cb_OpenDevice_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_I) n_OpenDevice_Ljava_lang_String_I);
            return cb_OpenDevice_Ljava_lang_String_I;
        }

        /// <summary>
        /// Marshals dstName to a managed string and passes dstPort through unchanged.
        /// </summary>
        static int n_OpenDevice_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_dstName, int dstPort)
        {
            global::POSAPI.POSInterfaceAPI __this = global::Java.Lang.Object.GetObject<global::POSAPI.POSInterfaceAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? dstName = JNIEnv.GetString (native_dstName, JniHandleOwnership.DoNotTransfer);
            int __ret = __this.OpenDevice (dstName, dstPort);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSAPI']/class[@name='POSInterfaceAPI']/method[@name='OpenDevice' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
        [Register ("OpenDevice", "(Ljava/lang/String;I)I", "GetOpenDevice_Ljava_lang_String_IHandler")]
        public virtual unsafe int OpenDevice (string? dstName, int dstPort)
        {
            // Local reference to a Java copy of dstName, released in the finally block below.
            IntPtr native_dstName = JNIEnv.NewString (dstName);
            try {
                var __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_dstName);
                __args [1] = new JniArgumentValue (dstPort);
                // Slot order follows the signature: the string reference first, then the int.
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("OpenDevice.(Ljava/lang/String;I)I", this, __args);
                return __rm;
            } finally {
                // Frees the string's local reference whether the call returned or threw.
                JNIEnv.DeleteLocalRef (native_dstName);
            }
        }

        /// <summary>
        /// Cached delegate for the four-argument ReadBuffer callback.
        /// </summary>
        static Delegate cb_ReadBuffer_arrayBIII;
#pragma warning disable 0169
        /// <summary>
        /// Uses the PPLIII_I shape: one array reference followed by three ints.
        /// </summary>
        static Delegate GetReadBuffer_arrayBIIIHandler ()
        {
            if (cb_ReadBuffer_arrayBIII == null)
                cb_ReadBuffer_arrayBIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIII_I) n_ReadBuffer_arrayBIII);
            return cb_ReadBuffer_arrayBIII;
        }

        /// <summary>
        /// When Java calls into a managed override, the Java byte[] is first copied into a new
        /// managed array, because the override works on managed memory, not on the Java array.
        /// </summary>
        static int n_ReadBuffer_arrayBIII (IntPtr jnienv, IntPtr native__this, IntPtr native_ReadBuffer, int OffsetSize, int nBytesToRead, int ReadTimeOut)
        {
            global::POSAPI.POSInterfaceAPI __this = global::Java.Lang.Object.GetObject<global::POSAPI.POSInterfaceAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? ReadBuffer = (byte[]?) JNIEnv.GetArray (native_ReadBuffer, JniHandleOwnership.DoNotTransfer, typeof (byte));
            int __ret = __this.ReadBuffer (ReadBuffer, OffsetSize, nBytesToRead, ReadTimeOut);
            // Copies the managed array back into the Java array so the Java caller sees bytes the
            // override stored; a null array is skipped.
            if (ReadBuffer != null)
                JNIEnv.CopyArray (ReadBuffer, native_ReadBuffer);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSAPI']/class[@name='POSInterfaceAPI']/method[@name='ReadBuffer' and count(parameter)=4 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
        [Register ("ReadBuffer", "([BIII)I", "GetReadBuffer_arrayBIIIHandler")]
        public virtual unsafe int ReadBuffer (byte[]? ReadBuffer, int OffsetSize, int nBytesToRead, int ReadTimeOut)
        {
            // Copies the managed bytes into a new Java byte[] and holds a local reference to it;
            // the Java side fills that copy, not ReadBuffer itself.
            IntPtr native_ReadBuffer = JNIEnv.NewArray (ReadBuffer);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue (native_ReadBuffer);
                __args [1] = new JniArgumentValue (OffsetSize);
                __args [2] = new JniArgumentValue (nBytesToRead);
                __args [3] = new JniArgumentValue (ReadTimeOut);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("ReadBuffer.([BIII)I", this, __args);
                return __rm;
            } finally {
                if (ReadBuffer != null) {
                    // Copies the whole Java array back into ReadBuffer, not just the bytes read: a
                    // 4096-byte array is copied in full even when nBytesToRead is 10. This must
                    // happen before the reference is deleted below.
                    JNIEnv.CopyArray (native_ReadBuffer, ReadBuffer);
                    JNIEnv.DeleteLocalRef (native_ReadBuffer);
                }
                // Keeps the managed array reachable through the whole call and copy-back.
                GC.KeepAlive (ReadBuffer);
            }
        }

        /// <summary>
        /// Cached delegate for the five-argument ReadBuffer callback.
        /// </summary>
        static Delegate cb_ReadBuffer_arrayBIIII;
#pragma warning disable 0169
        /// <summary>
        /// Uses the PPLIIII_I shape: one array reference and four ints.
        /// </summary>
        static Delegate GetReadBuffer_arrayBIIIIHandler ()
        {
            if (cb_ReadBuffer_arrayBIIII == null)
                cb_ReadBuffer_arrayBIIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIIII_I) n_ReadBuffer_arrayBIIII);
            return cb_ReadBuffer_arrayBIIII;
        }

        /// <summary>
        /// Same round trip as the four-argument callback, with PortNum passed through as a plain
        /// int.
        /// </summary>
        static int n_ReadBuffer_arrayBIIII (IntPtr jnienv, IntPtr native__this, IntPtr native_ReadBuffer, int OffsetSize, int nBytesToRead, int ReadTimeOut, int PortNum)
        {
            global::POSAPI.POSInterfaceAPI __this = global::Java.Lang.Object.GetObject<global::POSAPI.POSInterfaceAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? ReadBuffer = (byte[]?) JNIEnv.GetArray (native_ReadBuffer, JniHandleOwnership.DoNotTransfer, typeof (byte));
            int __ret = __this.ReadBuffer (ReadBuffer, OffsetSize, nBytesToRead, ReadTimeOut, PortNum);
            // Writes the override's changes back into the Java caller's array.
            if (ReadBuffer != null)
                JNIEnv.CopyArray (ReadBuffer, native_ReadBuffer);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSAPI']/class[@name='POSInterfaceAPI']/method[@name='ReadBuffer' and count(parameter)=5 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
        [Register ("ReadBuffer", "([BIIII)I", "GetReadBuffer_arrayBIIIIHandler")]
        public virtual unsafe int ReadBuffer (byte[]? ReadBuffer, int OffsetSize, int nBytesToRead, int ReadTimeOut, int PortNum)
        {
            // Local reference to a Java copy of ReadBuffer; the Java side reads into this copy.
            IntPtr native_ReadBuffer = JNIEnv.NewArray (ReadBuffer);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [5];
                __args [0] = new JniArgumentValue (native_ReadBuffer);
                __args [1] = new JniArgumentValue (OffsetSize);
                __args [2] = new JniArgumentValue (nBytesToRead);
                __args [3] = new JniArgumentValue (ReadTimeOut);
                __args [4] = new JniArgumentValue (PortNum);
                // Slot order must match "([BIIII)I", with PortNum last.
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("ReadBuffer.([BIIII)I", this, __args);
                return __rm;
            } finally {
                if (ReadBuffer != null) {
                    // Copy-back runs in finally, so ReadBuffer is updated even when the Java call
                    // throws after writing part of the array.
                    JNIEnv.CopyArray (native_ReadBuffer, ReadBuffer);
                    JNIEnv.DeleteLocalRef (native_ReadBuffer);
                }
                GC.KeepAlive (ReadBuffer);
            }
        }

        /// <summary>
        /// Cached delegate for the ReadBuffer(byte[], String, String) callback.
        /// </summary>
        static Delegate cb_ReadBuffer_arrayBLjava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Uses the PPLLL_I shape: three object references, one array and two strings.
        /// </summary>
        static Delegate GetReadBuffer_arrayBLjava_lang_String_Ljava_lang_String_Handler ()
        {
            if (cb_ReadBuffer_arrayBLjava_lang_String_Ljava_lang_String_ == null)
                cb_ReadBuffer_arrayBLjava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_I) n_ReadBuffer_arrayBLjava_lang_String_Ljava_lang_String_);
            return cb_ReadBuffer_arrayBLjava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Converts the array and both strings to managed values, calls the override, then copies
        /// the array back to Java.
        /// </summary>
        static int n_ReadBuffer_arrayBLjava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_ReadBuffer, IntPtr native_strStart, IntPtr native_strStop)
        {
            global::POSAPI.POSInterfaceAPI __this = global::Java.Lang.Object.GetObject<global::POSAPI.POSInterfaceAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? ReadBuffer = (byte[]?) JNIEnv.GetArray (native_ReadBuffer, JniHandleOwnership.DoNotTransfer, typeof (byte));
            string? strStart = JNIEnv.GetString (native_strStart, JniHandleOwnership.DoNotTransfer);
            string? strStop = JNIEnv.GetString (native_strStop, JniHandleOwnership.DoNotTransfer);
            int __ret = __this.ReadBuffer (ReadBuffer, strStart, strStop);
            if (ReadBuffer != null)
                JNIEnv.CopyArray (ReadBuffer, native_ReadBuffer);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSAPI']/class[@name='POSInterfaceAPI']/method[@name='ReadBuffer' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
        [Register ("ReadBuffer", "([BLjava/lang/String;Ljava/lang/String;)I", "GetReadBuffer_arrayBLjava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe int ReadBuffer (byte[]? ReadBuffer, string? strStart, string? strStop)
        {
            // Three local references are created before the try. The finally block releases all
            // three, and both strings are released even when ReadBuffer is null.
            IntPtr native_ReadBuffer = JNIEnv.NewArray (ReadBuffer);
            IntPtr native_strStart = JNIEnv.NewString (strStart);
            IntPtr native_strStop = JNIEnv.NewString (strStop);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (native_ReadBuffer);
                __args [1] = new JniArgumentValue (native_strStart);
                __args [2] = new JniArgumentValue (native_strStop);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("ReadBuffer.([BLjava/lang/String;Ljava/lang/String;)I", this, __args);
                return __rm;
            } finally {
                if (ReadBuffer != null) {
                    // Brings the Java array's contents back into ReadBuffer before its reference
                    // is deleted.
                    JNIEnv.CopyArray (native_ReadBuffer, ReadBuffer);
                    JNIEnv.DeleteLocalRef (native_ReadBuffer);
                }
                JNIEnv.DeleteLocalRef (native_strStart);
                // Both string references are released unconditionally, unlike the array, whose
                // release sits inside the null check.
                JNIEnv.DeleteLocalRef (native_strStop);
                GC.KeepAlive (ReadBuffer);
            }
        }

        /// <summary>
        /// Cached delegate for the WIFISearchPort callback.
        /// </summary>
        static Delegate cb_WIFISearchPort_arrayLandroid_wifi_api_SearchPortInfo_I;
#pragma warning disable 0169
        /// <summary>
        /// Uses the PPLI_I shape: an object-array reference followed by an int.
        /// </summary>
        static Delegate GetWIFISearchPort_arrayLandroid_wifi_api_SearchPortInfo_IHandler ()
        {
            if (cb_WIFISearchPort_arrayLandroid_wifi_api_SearchPortInfo_I == null)
                cb_WIFISearchPort_arrayLandroid_wifi_api_SearchPortInfo_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_I) n_WIFISearchPort_arrayLandroid_wifi_api_SearchPortInfo_I);
            return cb_WIFISearchPort_arrayLandroid_wifi_api_SearchPortInfo_I;
        }

        /// <summary>
        /// Builds a managed SearchPortInfo[] from the Java array, so each element becomes a wrapper
        /// for the Java object in that slot.
        /// </summary>
        static int n_WIFISearchPort_arrayLandroid_wifi_api_SearchPortInfo_I (IntPtr jnienv, IntPtr native__this, IntPtr native_port_info, int printer_num_max)
        {
            global::POSAPI.POSInterfaceAPI __this = global::Java.Lang.Object.GetObject<global::POSAPI.POSInterfaceAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android_wifi_api.SearchPortInfo[]? port_info = (global::Android_wifi_api.SearchPortInfo[]?) JNIEnv.GetArray (native_port_info, JniHandleOwnership.DoNotTransfer, typeof (global::Android_wifi_api.SearchPortInfo));
            int __ret = __this.WIFISearchPort (port_info, printer_num_max);
            // Copies the managed array back to Java so slots the override filled are visible to
            // the Java caller.
            if (port_info != null)
                JNIEnv.CopyArray (port_info, native_port_info);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSAPI']/class[@name='POSInterfaceAPI']/method[@name='WIFISearchPort' and count(parameter)=2 and parameter[1][@type='android_wifi_api.SearchPortInfo[]'] and parameter[2][@type='int']]"
        [Register ("WIFISearchPort", "([Landroid_wifi_api/SearchPortInfo;I)I", "GetWIFISearchPort_arrayLandroid_wifi_api_SearchPortInfo_IHandler")]
        public virtual unsafe int WIFISearchPort (global::Android_wifi_api.SearchPortInfo[]? port_info, int printer_num_max)
        {
            // Creates a Java SearchPortInfo[] whose slots refer to the Java objects behind the
            // managed elements.
            IntPtr native_port_info = JNIEnv.NewArray (port_info);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_port_info);
                __args [1] = new JniArgumentValue (printer_num_max);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("WIFISearchPort.([Landroid_wifi_api/SearchPortInfo;I)I", this, __args);
                return __rm;
            } finally {
                if (port_info != null) {
                    // Rebuilds each managed element from the Java array after the call, so an
                    // object Java stored in a slot shows up in port_info. For example, a slot
                    // passed as null that Java filled comes back as a SearchPortInfo wrapper.
                    JNIEnv.CopyArray (native_port_info, port_info);
                    JNIEnv.DeleteLocalRef (native_port_info);
                }
                // Keeps port_info and its elements reachable until the copy-back is done.
                GC.KeepAlive (port_info);
            }
        }

        /// <summary>
        /// Cached delegate for the WriteBuffer callback.
        /// </summary>
        static Delegate cb_WriteBuffer_arrayBIII;
#pragma warning disable 0169
        /// <summary>
        /// Uses the PPLIII_I shape: one array reference and three ints, the same shape as the
        /// four-argument ReadBuffer.
        /// </summary>
        static Delegate GetWriteBuffer_arrayBIIIHandler ()
        {
            if (cb_WriteBuffer_arrayBIII == null)
                cb_WriteBuffer_arrayBIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIII_I) n_WriteBuffer_arrayBIII);
            return cb_WriteBuffer_arrayBIII;
        }

        /// <summary>
        /// Copies the Java array into managed memory for the override, then copies it back, the
        /// same as the read callbacks.
        /// </summary>
        static int n_WriteBuffer_arrayBIII (IntPtr jnienv, IntPtr native__this, IntPtr native_WriteBuffer, int OffsetSize, int nBytesToWrite, int WriteTimeOut)
        {
            global::POSAPI.POSInterfaceAPI __this = global::Java.Lang.Object.GetObject<global::POSAPI.POSInterfaceAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? WriteBuffer = (byte[]?) JNIEnv.GetArray (native_WriteBuffer, JniHandleOwnership.DoNotTransfer, typeof (byte));
            int __ret = __this.WriteBuffer (WriteBuffer, OffsetSize, nBytesToWrite, WriteTimeOut);
            if (WriteBuffer != null)
                JNIEnv.CopyArray (WriteBuffer, native_WriteBuffer);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSAPI']/class[@name='POSInterfaceAPI']/method[@name='WriteBuffer' and count(parameter)=4 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
        [Register ("WriteBuffer", "([BIII)I", "GetWriteBuffer_arrayBIIIHandler")]
        public virtual unsafe int WriteBuffer (byte[]? WriteBuffer, int OffsetSize, int nBytesToWrite, int WriteTimeOut)
        {
            // Copies WriteBuffer into a new Java byte[]; the Java side reads the bytes to send
            // from that copy.
            IntPtr native_WriteBuffer = JNIEnv.NewArray (WriteBuffer);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue (native_WriteBuffer);
                __args [1] = new JniArgumentValue (OffsetSize);
                __args [2] = new JniArgumentValue (nBytesToWrite);
                __args [3] = new JniArgumentValue (WriteTimeOut);
                // Slot order must match "([BIII)I": the array first, then the three ints in
                // declaration order.
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("WriteBuffer.([BIII)I", this, __args);
                return __rm;
            } finally {
                if (WriteBuffer != null) {
                    // The Java array is copied back into WriteBuffer after the write as well, so
                    // any change the Java side makes to it reaches the caller's array.
                    JNIEnv.CopyArray (native_WriteBuffer, WriteBuffer);
                    JNIEnv.DeleteLocalRef (native_WriteBuffer);
                }
                GC.KeepAlive (WriteBuffer);
            }
        }
    }
}
