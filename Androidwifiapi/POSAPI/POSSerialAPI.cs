/*
 * Wraps the Java class POSAPI/POSSerialAPI, a subclass of POSInterfaceAPI, adding its own int
 * constants and read/write access to the Java instance field mSerialport. The open, read, write,
 * search and close calls are inherited and still resolve through the base class's table. The
 * constants are C# consts copied from the Java fields, so callers compile in these values.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace POSAPI
{
    // Metadata.xml XPath class reference: path="/api/package[@name='POSAPI']/class[@name='POSSerialAPI']"
    [global::Android.Runtime.Register("POSAPI/POSSerialAPI", DoNotGenerateAcw = true)]
    public class POSSerialAPI : global::POSAPI.POSInterfaceAPI
    {

        /// <summary>
        /// Hides the base class_ref so this type reports the POSAPI/POSSerialAPI class handle, not
        /// the base class's.
        /// </summary>
        internal static new IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Used when wrapping an existing Java object; passes the reference and ownership choice
        /// straight to the base wrapper.
        /// </summary>
        protected POSSerialAPI (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// This class's own table, used for the mSerialport field and the constructor. The
        /// inherited methods keep using the base table.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("POSAPI/POSSerialAPI", typeof (POSSerialAPI));

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            // Makes base machinery resolve members against POSAPI/POSSerialAPI for this type.
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            // Class handle the runtime uses to tell an exact POSSerialAPI from a managed subclass
            // of it.
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            // Managed type paired with ThresholdClass for the same check.
            get { return _members.ManagedPeerType; }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='POSAPI']/class[@name='POSSerialAPI']/field[@name='ERR_PROCESSING']"
        [Register ("ERR_PROCESSING")]
        public const int ErrProcessing = (int) 1001;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSAPI']/class[@name='POSSerialAPI']/field[@name='POS_FAIL']"
        [Register ("POS_FAIL")]
        public const int PosFail = (int) 1002;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSAPI']/class[@name='POSSerialAPI']/field[@name='POS_SUCCESS']"
        [Register ("POS_SUCCESS")]
        public const int PosSuccess = (int) 1000;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSAPI']/class[@name='POSSerialAPI']/field[@name='READBYTEMAX']"
        [Register ("READBYTEMAX")]
        public const int Readbytemax = (int) 1024;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSAPI']/class[@name='POSSerialAPI']/field[@name='WRITEBYTEMAX']"
        [Register ("WRITEBYTEMAX")]
        public const int Writebytemax = (int) 4096;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSAPI']/class[@name='POSSerialAPI']/field[@name='mSerialport']"
        [Register ("mSerialport")]
        public global::Android_serialport_api.SerialPort? MSerialport {
            // Reads the Java field on every access, with no managed caching. The wrapper takes
            // over the returned local reference, and a null field yields null.
            get {
                const string __id = "mSerialport.Landroid_serialport_api/SerialPort;";
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                return global::Java.Lang.Object.GetObject<global::Android_serialport_api.SerialPort> (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                const string __id = "mSerialport.Landroid_serialport_api/SerialPort;";
                // Makes a new local reference for value, or a zero handle for null, which clears
                // the Java field.
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                      // The Java field keeps its own reference after SetValue, so this temporary
                      // local reference can be released here.
                      JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='POSAPI']/class[@name='POSSerialAPI']/constructor[@name='POSSerialAPI' and count(parameter)=0]"
        [Register (".ctor", "()V", "")]
        public unsafe POSSerialAPI () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Skips creating a Java object when a peer is already bound to this wrapper.
            if (Handle != IntPtr.Zero)
                return;

            try {
                JniObjectReference o;
                // Creates the Java object for this type with its no-argument constructor, binds
                // it, then completes construction, in the same order as the base class.
                o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
                SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
            } finally {
            }
        }
    }
}
