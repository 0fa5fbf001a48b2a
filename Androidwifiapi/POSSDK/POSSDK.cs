/*
 * Exposes the Java class POSSDK/POSSDK to .NET on Android. Each public method packs its arguments
 * into JNI values, calls the same-named Java method on the backing Java object through the shared
 * _members lookup table, and returns Java's int or Bitmap without interpreting it. Every method
 * also has a cached handler delegate and an n_ function, which carry calls the other way when a
 * managed subclass overrides the virtual method and Java invokes it. Strings and arrays get
 * temporary Java copies that are released in finally blocks, and arrays are copied back after the
 * call. Object arguments are held with GC.KeepAlive until Java returns, and no method checks an
 * argument against the int constants.
 */
using System;
using System.Linq;
using System.Text;
using Java.Interop;
using Android.Runtime;

namespace POSSDK {
    // Metadata.xml XPath class reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']"
    [global::Android.Runtime.Register ("POSSDK/POSSDK", DoNotGenerateAcw=true)]
    public class POSSDK : global::Java.Lang.Object {
        // The following are fields from: POSSDK.POSSDK

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='BarcodeCODABAR']"
        [Register ("BarcodeCODABAR")]
        public const int BarcodeCODABAR = 71;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='BarcodeCODE128']"
        [Register ("BarcodeCODE128")]
        public const int BarcodeCODE128 = 73;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='BarcodeCODE39']"
        [Register ("BarcodeCODE39")]
        public const int BarcodeCODE39 = 69;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='BarcodeCODE93']"
        [Register ("BarcodeCODE93")]
        public const int BarcodeCODE93 = 72;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='BarcodeITF']"
        [Register ("BarcodeITF")]
        public const int BarcodeITF = 70;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='BarcodeJAN13orEAN13']"
        [Register ("BarcodeJAN13orEAN13")]
        public const int BarcodeJAN13orEAN13 = 67;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='BarcodeJAN8orEAN8']"
        [Register ("BarcodeJAN8orEAN8")]
        public const int BarcodeJAN8orEAN8 = 68;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='BarcodeUPC_A']"
        [Register ("BarcodeUPC_A")]
        public const int BarcodeUPCA = 65;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='BarcodeUPC_E']"
        [Register ("BarcodeUPC_E")]
        public const int BarcodeUPCE = 66;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='CharacterSetDenmark_I']"
        [Register ("CharacterSetDenmark_I")]
        public const int CharacterSetDenmarkI = 4;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='CharacterSetDenmark_II']"
        [Register ("CharacterSetDenmark_II")]
        public const int CharacterSetDenmarkII = 10;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='CharacterSetFrance']"
        [Register ("CharacterSetFrance")]
        public const int CharacterSetFrance = 1;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='CharacterSetGermany']"
        [Register ("CharacterSetGermany")]
        public const int CharacterSetGermany = 2;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='CharacterSetItaly']"
        [Register ("CharacterSetItaly")]
        public const int CharacterSetItaly = 6;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='CharacterSetJapan']"
        [Register ("CharacterSetJapan")]
        public const int CharacterSetJapan = 8;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='CharacterSetKorea']"
        [Register ("CharacterSetKorea")]
        public const int CharacterSetKorea = 13;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='CharacterSetLatin_America']"
        [Register ("CharacterSetLatin_America")]
        public const int CharacterSetLatinAmerica = 12;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='CharacterSetNorway']"
        [Register ("CharacterSetNorway")]
        public const int CharacterSetNorway = 9;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='CharacterSetSpain_I']"
        [Register ("CharacterSetSpain_I")]
        public const int CharacterSetSpainI = 7;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='CharacterSetSpain_II']"
        [Register ("CharacterSetSpain_II")]
        public const int CharacterSetSpainII = 11;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='CharacterSetSweden']"
        [Register ("CharacterSetSweden")]
        public const int CharacterSetSweden = 5;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='CharacterSetUK']"
        [Register ("CharacterSetUK")]
        public const int CharacterSetUK = 3;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='CharacterSetUSA']"
        [Register ("CharacterSetUSA")]
        public const int CharacterSetUSA = 0;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='CutFullImmdediately']"
        [Register ("CutFullImmdediately")]
        public const int CutFullImmdediately = 0;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='CutPartAfterFeed']"
        [Register ("CutPartAfterFeed")]
        public const int CutPartAfterFeed = 66;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='CutPartImmdediately']"
        [Register ("CutPartImmdediately")]
        public const int CutPartImmdediately = 1;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='ERR_PARAM']"
        [Register ("ERR_PARAM")]
        public const int ErrParam = 1002;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='ERR_PROCESSING']"
        [Register ("ERR_PROCESSING")]
        public const int ErrProcessing = 1001;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='FIRSTPORT']"
        [Register ("FIRSTPORT")]
        public const int Firstport = 1;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='FontStyleBold']"
        [Register ("FontStyleBold")]
        public const int FontStyleBold = 8;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='FontStyleNormal']"
        [Register ("FontStyleNormal")]
        public const int FontStyleNormal = 0;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='FontStyleReverse']"
        [Register ("FontStyleReverse")]
        public const int FontStyleReverse = 1024;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='FontStyleSmooth']"
        [Register ("FontStyleSmooth")]
        public const int FontStyleSmooth = 2048;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='FontStyleUnderlineOneDotThick']"
        [Register ("FontStyleUnderlineOneDotThick")]
        public const int FontStyleUnderlineOneDotThick = 128;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='FontStyleUnderlineTwoDotThick']"
        [Register ("FontStyleUnderlineTwoDotThick")]
        public const int FontStyleUnderlineTwoDotThick = 256;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='FontStyleUpsideDown']"
        [Register ("FontStyleUpsideDown")]
        public const int FontStyleUpsideDown = 512;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='FontTypeChinese']"
        [Register ("FontTypeChinese")]
        public const int FontTypeChinese = 3;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='FontTypeCompressedASCII']"
        [Register ("FontTypeCompressedASCII")]
        public const int FontTypeCompressedASCII = 1;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='FontTypeStandardASCII']"
        [Register ("FontTypeStandardASCII")]
        public const int FontTypeStandardASCII = 0;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='FontTypeUserDefined']"
        [Register ("FontTypeUserDefined")]
        public const int FontTypeUserDefined = 2;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='NO_RECODE_LOG']"
        [Register ("NO_RECODE_LOG")]
        public const int NoRecodeLog = 0;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='POS_SUCCESS']"
        [Register ("POS_SUCCESS")]
        public const int PosSuccess = 1000;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='PRINT_MODE_PAGE']"
        [Register ("PRINT_MODE_PAGE")]
        public const int PrintModePage = 1;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='PRINT_MODE_STANDARD']"
        [Register ("PRINT_MODE_STANDARD")]
        public const int PrintModeStandard = 0;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='PaperTypeCoutinuous']"
        [Register ("PaperTypeCoutinuous")]
        public const int PaperTypeCoutinuous = 0;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='PaperTypeMarked']"
        [Register ("PaperTypeMarked")]
        public const int PaperTypeMarked = 1;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='PaperTypeWhiteMarked']"
        [Register ("PaperTypeWhiteMarked")]
        public const int PaperTypeWhiteMarked = 2;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='RECORD_LOG']"
        [Register ("RECORD_LOG")]
        public const int RecordLog = 1;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='RotatePrint180']"
        [Register ("RotatePrint180")]
        public const int RotatePrint180 = 2;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='RotatePrintL90']"
        [Register ("RotatePrintL90")]
        public const int RotatePrintL90 = 3;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='RotatePrintNormal']"
        [Register ("RotatePrintNormal")]
        public const int RotatePrintNormal = 0;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='RotatePrintR90']"
        [Register ("RotatePrintR90")]
        public const int RotatePrintR90 = 1;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='SECONDPORT']"
        [Register ("SECONDPORT")]
        public const int Secondport = 2;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='TextAlignmentCenter']"
        [Register ("TextAlignmentCenter")]
        public const int TextAlignmentCenter = 1;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='TextAlignmentLeft']"
        [Register ("TextAlignmentLeft")]
        public const int TextAlignmentLeft = 0;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='TextAlignmentRight']"
        [Register ("TextAlignmentRight")]
        public const int TextAlignmentRight = 2;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='WRITETIMEOUT']"
        [Register ("WRITETIMEOUT")]
        public const int Writetimeout = 90000;

        // Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/field[@name='pos_command']"
        [Register ("pos_command")]
        public global::POSSDK.POSCommand PosCommand {
            // The getter reads the Java instance field pos_command each time it runs, so it shows
            // the Java side's current value. GetObject takes over the local reference that the
            // field read returned (TransferLocalRef) and hands back the managed POSCommand for
            // that Java object.
            get { return global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (_members.InstanceFields.GetObjectValue ("pos_command.LPOSSDK/POSCommand;", this).Handle, JniHandleOwnership.TransferLocalRef); }
            set {
                // The setter needs a JNI reference to store, so it makes a temporary local
                // reference to value. Once the Java field holds the object the temporary is no
                // longer needed, and it is deleted in the finally block even if the write throws.
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                try {
                    // The key is the field name, a dot, then the JNI type descriptor
                    // LPOSSDK/POSCommand;. The descriptor must match the Java field's declared
                    // type for the lookup in _members to succeed, and the getter uses the same
                    // key.
                    _members.InstanceFields.SetValue ("pos_command.LPOSSDK/POSCommand;", this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Raw handle of the Java class POSSDK/POSSDK, read from the shared _members. Being
        /// internal and static, it is reachable from other types in this assembly without an
        /// instance.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            // Hands the Java.Interop base the one static _members table, so every POSSDK instance
            // uses the same class and member lookups.
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override IntPtr ThresholdClass {
            // ThresholdClass and ThresholdType both come from _members and name the Java class and
            // managed type that this binding represents. The Java.Lang.Object base compares an
            // instance's actual type against them when a call must choose between the Java
            // implementation and a managed override.
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override global::System.Type ThresholdType {
            // ManagedPeerType is the typeof(POSSDK) given to XAPeerMembers below, so a managed
            // subclass still reports POSSDK here, not its own type.
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps a Java object that already exists. The handle and its ownership mode go straight
        /// to the base class and no Java constructor runs; the runtime uses this form when a Java
        /// POSSDK reaches managed code, for example the this-handle resolved in each n_ method
        /// below.
        /// </summary>
        protected POSSDK (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Single lookup table for the class, keyed by the Java name POSSDK/POSSDK and bound to
        /// typeof(POSSDK). It resolves the name.descriptor strings used by the constructors, the
        /// field and every method, and all instances share it.
        /// </summary>
        static readonly JniPeerMembers _members =  new XAPeerMembers ("POSSDK/POSSDK", typeof (POSSDK));
        // Metadata.xml XPath constructor reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/constructor[@name='POSSDK' and count(parameter)=0]"
        [Register (".ctor", "()V", "")]
        public unsafe POSSDK () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle that is already set means a Java object already backs this peer, as when
            // construction starts from the Java side. In that case the constructor returns instead
            // of creating a second Java object.
            if (Handle != IntPtr.Zero)
                return;

            try {
                global::Java.Interop.JniObjectReference o;
                // StartCreateInstance receives the runtime type from GetType(), so for a managed
                // subclass the Java object comes from that subclass's Java class rather than from
                // POSSDK/POSSDK. The descriptor ()V selects the Java constructor without
                // parameters.
                o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
                // SetHandle links the new Java reference to this managed object and takes over its
                // local reference. Doing this before FinishCreateInstance means the peer is
                // already registered while construction completes.
                SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
                // FinishCreateInstance must get the same descriptor as StartCreateInstance, here
                // ()V with no arguments.
                _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
            } finally {
            }
        }
        // Metadata.xml XPath constructor reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/constructor[@name='POSSDK' and count(parameter)=1 and parameter[1][@type='POSAPI.POSInterfaceAPI']]"
        [Register (".ctor", "(LPOSAPI/POSInterfaceAPI;)V", "")]
        public unsafe POSSDK (global::POSAPI.POSInterfaceAPI pos_interface) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Same guard as in the parameterless constructor; when it returns early, pos_interface
            // is never passed to Java.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // One stack slot for the single argument in the descriptor
                // (LPOSAPI/POSInterfaceAPI;)V. The slot lives only for this constructor call.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null pos_interface is sent as a zero handle, which JNI treats as a Java null.
                // Otherwise the interface is cast to Java.Lang.Object to reach the handle of the
                // Java object behind it.
                __args [0] = new JniArgumentValue ((pos_interface == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pos_interface).Handle);
                global::Java.Interop.JniObjectReference o;
                // The descriptor selects the Java constructor that takes one
                // POSAPI/POSInterfaceAPI, and the same descriptor and __args go to
                // FinishCreateInstance two lines below.
                o = _members.InstanceMethods.StartCreateInstance ("(LPOSAPI/POSInterfaceAPI;)V", ((object) this).GetType (), __args);
                SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(LPOSAPI/POSInterfaceAPI;)V", this, __args);
            } finally {
                // Keeps pos_interface reachable until both creation steps have finished. __args
                // holds only its raw handle, and the managed peer must not be collected while Java
                // still reads it.
                global::System.GC.KeepAlive (pos_interface);
            }
        }

        /// <summary>
        /// Cache for the delegate that carries Java calls of LogTrace into managed code. It stays
        /// null until the handler getter below first runs.
        /// </summary>
        static Delegate cb_LogTrace_Landroid_content_Context_ILjava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// The runtime finds this method through the name in the third argument of LogTrace's
        /// Register attribute and calls it when a managed subclass overrides LogTrace. After the
        /// first call it returns the cached delegate.
        /// </summary>
        static Delegate GetLogTrace_Landroid_content_Context_ILjava_lang_String_Handler ()
        {
            // The cast names a delegate type whose parameters must match the n_ method below
            // exactly: the JNI environment and this handles, a Context handle, an int and a String
            // handle, with an int result. RecordCommunicationData uses the same shape.
            if (cb_LogTrace_Landroid_content_Context_ILjava_lang_String_ == null)
                cb_LogTrace_Landroid_content_Context_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_I) n_LogTrace_Landroid_content_Context_ILjava_lang_String_);
            return cb_LogTrace_Landroid_content_Context_ILjava_lang_String_;
        }

        /// <summary>
        /// Entry point from Java. When Java code calls LogTrace on an object whose managed class
        /// overrides it, the raw arguments arrive here and are turned into managed values. The
        /// virtual LogTrace then runs, so the override handles the call and its int goes back to
        /// Java.
        /// </summary>
        static int n_LogTrace_Landroid_content_Context_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_contexts, int IsRecord, IntPtr native_FileName)
        {
            // Uses DoNotTransfer because these references belong to the calling Java frame and
            // must not be deleted here. The ! states that the this-handle resolves to a managed
            // POSSDK.
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.Content.Context? contexts = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_contexts, JniHandleOwnership.DoNotTransfer);
            // The Java string is read into a new .NET string; the Java string itself stays owned
            // by the caller.
            string? FileName = JNIEnv.GetString (native_FileName, JniHandleOwnership.DoNotTransfer);
            int __ret = __this.LogTrace (contexts, IsRecord, FileName);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='LogTrace' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
        [Register ("LogTrace", "(Landroid/content/Context;ILjava/lang/String;)I", "GetLogTrace_Landroid_content_Context_ILjava_lang_String_Handler")]
        public virtual unsafe int LogTrace (global::Android.Content.Context? contexts, int IsRecord, string? FileName)
        {
            // A Java copy of FileName is made before the try, so the finally block can always
            // delete it. contexts needs no copy because the handle of its existing Java object is
            // passed directly.
            IntPtr native_FileName = JNIEnv.NewString (FileName);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                // A null Context is passed as a zero handle, which Java receives as null.
                __args [0] = new JniArgumentValue ((contexts == null) ? IntPtr.Zero : ((global::Java.Lang.Object) contexts).Handle);
                // IsRecord travels as a plain int. Nothing here limits it to the RecordLog (1) and
                // NoRecodeLog (0) constants, so a value such as 5 reaches Java unchanged.
                __args [1] = new JniArgumentValue (IsRecord);
                __args [2] = new JniArgumentValue (native_FileName);
                // Looks the method up by name and descriptor in _members and calls it. If a
                // managed subclass overrides LogTrace and calls base.LogTrace, this dispatch runs
                // the Java implementation instead of re-entering the override.
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("LogTrace.(Landroid/content/Context;ILjava/lang/String;)I", this, __args);
                return __rm;
            } finally {
                // Deletes the temporary Java string on every exit path, including when the call
                // throws.
                JNIEnv.DeleteLocalRef (native_FileName);
                // Keeps contexts alive until after the call, because __args held only its raw
                // handle and the peer could otherwise be collected once its last use had passed.
                global::System.GC.KeepAlive (contexts);
            }
        }

        /// <summary>
        /// Handler cache for barcodePrint1Dimension. The Java name starts in lower case while the
        /// managed method is BarcodePrint1Dimension, and the Register attribute links the two.
        /// </summary>
        static Delegate cb_barcodePrint1Dimension_Ljava_lang_String_IIIIII;
#pragma warning disable 0169
        /// <summary>
        /// Named in BarcodePrint1Dimension's Register attribute. It builds the delegate on the
        /// first request and returns the same one afterward.
        /// </summary>
        static Delegate GetBarcodePrint1Dimension_Ljava_lang_String_IIIIIIHandler ()
        {
            // The delegate type must fit the n_ method below: two leading handles, a String handle
            // and six ints, with an int result.
            if (cb_barcodePrint1Dimension_Ljava_lang_String_IIIIII == null)
                cb_barcodePrint1Dimension_Ljava_lang_String_IIIIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIIIIII_I) n_BarcodePrint1Dimension_Ljava_lang_String_IIIIII);
            return cb_barcodePrint1Dimension_Ljava_lang_String_IIIIII;
        }

        /// <summary>
        /// Java-to-managed entry for a managed override. Only pszBuffer needs converting; the six
        /// ints are passed on in the order Java supplied them.
        /// </summary>
        static int n_BarcodePrint1Dimension_Ljava_lang_String_IIIIII (IntPtr jnienv, IntPtr native__this, IntPtr native_pszBuffer, int DataLength, int nType, int nWidthX, int nHeight, int nHriFontType, int nHriFontPosition)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // A new .NET string is built from the Java string, whose reference stays with the
            // caller. DataLength arrives separately and is not compared with the resulting
            // string's Length.
            string? pszBuffer = JNIEnv.GetString (native_pszBuffer, JniHandleOwnership.DoNotTransfer);
            int __ret = __this.BarcodePrint1Dimension (pszBuffer, DataLength, nType, nWidthX, nHeight, nHriFontType, nHriFontPosition);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='barcodePrint1Dimension' and count(parameter)=7 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='int'] and parameter[7][@type='int']]"
        [Register ("barcodePrint1Dimension", "(Ljava/lang/String;IIIIII)I", "GetBarcodePrint1Dimension_Ljava_lang_String_IIIIIIHandler")]
        public virtual unsafe int BarcodePrint1Dimension (string? pszBuffer, int DataLength, int nType, int nWidthX, int nHeight, int nHriFontType, int nHriFontPosition)
        {
            // Only the string needs a Java copy. It is made before the try so the finally can
            // release it on every path.
            IntPtr native_pszBuffer = JNIEnv.NewString (pszBuffer);
            try {
                // Seven slots for (Ljava/lang/String;IIIIII)I: one String and six ints, returning
                // an int. All six ints share a type, so a swapped pair would still compile and
                // call Java; the slot order must follow the Java parameter order.
                JniArgumentValue* __args = stackalloc JniArgumentValue [7];
                __args [0] = new JniArgumentValue (native_pszBuffer);
                // DataLength is not derived from pszBuffer. Passing "12345" with DataLength 3
                // sends both values to Java exactly as given, and this method never compares them.
                __args [1] = new JniArgumentValue (DataLength);
                // nType is forwarded unchecked. The nine Barcode constants fill 65 to 73 without a
                // gap, but any other int, such as 0 or 74, also reaches Java.
                __args [2] = new JniArgumentValue (nType);
                __args [3] = new JniArgumentValue (nWidthX);
                __args [4] = new JniArgumentValue (nHeight);
                __args [5] = new JniArgumentValue (nHriFontType);
                __args [6] = new JniArgumentValue (nHriFontPosition);
                // Java's int result comes back unchanged and is not compared with PosSuccess
                // (1000) or any other constant.
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("barcodePrint1Dimension.(Ljava/lang/String;IIIIII)I", this, __args);
                return __rm;
            } finally {
                // Deletes the temporary Java string even if the call throws. No GC.KeepAlive is
                // needed here because no managed peer's handle was placed in __args.
                JNIEnv.DeleteLocalRef (native_pszBuffer);
            }
        }

        /// <summary>
        /// Handler cache for barcodePrintGS1DataBar. It stays empty until the getter below first
        /// runs.
        /// </summary>
        static Delegate cb_barcodePrintGS1DataBar_Ljava_lang_String_IIIIIIIII;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in BarcodePrintGS1DataBar's Register attribute. It builds the
        /// delegate on the first request and then reuses it.
        /// </summary>
        static Delegate GetBarcodePrintGS1DataBar_Ljava_lang_String_IIIIIIIIIHandler ()
        {
            // The delegate type matches the longest signature in the class: two handles, a String
            // handle and nine ints, with an int result.
            if (cb_barcodePrintGS1DataBar_Ljava_lang_String_IIIIIIIII == null)
                cb_barcodePrintGS1DataBar_Ljava_lang_String_IIIIIIIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIIIIIIIII_I) n_BarcodePrintGS1DataBar_Ljava_lang_String_IIIIIIIII);
            return cb_barcodePrintGS1DataBar_Ljava_lang_String_IIIIIIIII;
        }

        /// <summary>
        /// Java-to-managed entry with ten data arguments. pszBuffer becomes a .NET string, and the
        /// nine ints reach the override unchanged and in order.
        /// </summary>
        static int n_BarcodePrintGS1DataBar_Ljava_lang_String_IIIIIIIII (IntPtr jnienv, IntPtr native__this, IntPtr native_pszBuffer, int DataLength, int BarcodeType, int BasicElementWidth, int BarcodeHeight, int BasicElementHeight, int SeparatorHeight, int SegmentHeight, int HRI, int AI)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? pszBuffer = JNIEnv.GetString (native_pszBuffer, JniHandleOwnership.DoNotTransfer);
            int __ret = __this.BarcodePrintGS1DataBar (pszBuffer, DataLength, BarcodeType, BasicElementWidth, BarcodeHeight, BasicElementHeight, SeparatorHeight, SegmentHeight, HRI, AI);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='barcodePrintGS1DataBar' and count(parameter)=10 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='int'] and parameter[7][@type='int'] and parameter[8][@type='int'] and parameter[9][@type='int'] and parameter[10][@type='int']]"
        [Register ("barcodePrintGS1DataBar", "(Ljava/lang/String;IIIIIIIII)I", "GetBarcodePrintGS1DataBar_Ljava_lang_String_IIIIIIIIIHandler")]
        public virtual unsafe int BarcodePrintGS1DataBar (string? pszBuffer, int DataLength, int BarcodeType, int BasicElementWidth, int BarcodeHeight, int BasicElementHeight, int SeparatorHeight, int SegmentHeight, int HRI, int AI)
        {
            // Temporary Java string for pszBuffer; the try that follows guarantees it is deleted.
            IntPtr native_pszBuffer = JNIEnv.NewString (pszBuffer);
            try {
                // Ten slots for (Ljava/lang/String;IIIIIIIII)I: a String and then nine ints.
                // BarcodeHeight in slot 4 and BasicElementHeight in slot 5 are both ints, so
                // neither the compiler nor JNI would notice if they were exchanged.
                JniArgumentValue* __args = stackalloc JniArgumentValue [10];
                __args [0] = new JniArgumentValue (native_pszBuffer);
                // DataLength is sent as given and, as in the other barcode methods, is not checked
                // against pszBuffer.
                __args [1] = new JniArgumentValue (DataLength);
                __args [2] = new JniArgumentValue (BarcodeType);
                __args [3] = new JniArgumentValue (BasicElementWidth);
                __args [4] = new JniArgumentValue (BarcodeHeight);
                __args [5] = new JniArgumentValue (BasicElementHeight);
                __args [6] = new JniArgumentValue (SeparatorHeight);
                __args [7] = new JniArgumentValue (SegmentHeight);
                __args [8] = new JniArgumentValue (HRI);
                __args [9] = new JniArgumentValue (AI);
                // The name and descriptor must match the Java method exactly; the int result is
                // returned without interpretation.
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("barcodePrintGS1DataBar.(Ljava/lang/String;IIIIIIIII)I", this, __args);
                return __rm;
            } finally {
                // Releases the temporary string on both a normal return and an exception.
                JNIEnv.DeleteLocalRef (native_pszBuffer);
            }
        }

        /// <summary>
        /// Handler cache for barcodePrintMaxicode.
        /// </summary>
        static Delegate cb_barcodePrintMaxicode_Ljava_lang_String_I;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter listed in BarcodePrintMaxicode's Register attribute. One delegate is
        /// built and kept.
        /// </summary>
        static Delegate GetBarcodePrintMaxicode_Ljava_lang_String_IHandler ()
        {
            // The delegate type takes two handles, one reference handle and one int, returning
            // int. SystemDownloadFile, ImageStandardModeRasterPrint and TextPrint use the same
            // shape, since each also takes one reference and one int.
            if (cb_barcodePrintMaxicode_Ljava_lang_String_I == null)
                cb_barcodePrintMaxicode_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_I) n_BarcodePrintMaxicode_Ljava_lang_String_I);
            return cb_barcodePrintMaxicode_Ljava_lang_String_I;
        }

        /// <summary>
        /// Java-to-managed entry. It converts pszBuffer to a .NET string and calls the override
        /// with DataLength unchanged.
        /// </summary>
        static int n_BarcodePrintMaxicode_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_pszBuffer, int DataLength)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? pszBuffer = JNIEnv.GetString (native_pszBuffer, JniHandleOwnership.DoNotTransfer);
            int __ret = __this.BarcodePrintMaxicode (pszBuffer, DataLength);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='barcodePrintMaxicode' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
        [Register ("barcodePrintMaxicode", "(Ljava/lang/String;I)I", "GetBarcodePrintMaxicode_Ljava_lang_String_IHandler")]
        public virtual unsafe int BarcodePrintMaxicode (string? pszBuffer, int DataLength)
        {
            // Java copy of pszBuffer, released in the finally block.
            IntPtr native_pszBuffer = JNIEnv.NewString (pszBuffer);
            try {
                // Two slots for (Ljava/lang/String;I)I, the shortest barcode signature in the
                // class.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_pszBuffer);
                __args [1] = new JniArgumentValue (DataLength);
                // Returns Java's int as is.
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("barcodePrintMaxicode.(Ljava/lang/String;I)I", this, __args);
                return __rm;
            } finally {
                // Deletes the temporary Java string whether or not the call threw.
                JNIEnv.DeleteLocalRef (native_pszBuffer);
            }
        }

        /// <summary>
        /// Handler cache for barcodePrintPDF417.
        /// </summary>
        static Delegate cb_barcodePrintPDF417_Ljava_lang_String_IIIIIIII;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter for BarcodePrintPDF417, named in its Register attribute. The delegate
        /// is created once.
        /// </summary>
        static Delegate GetBarcodePrintPDF417_Ljava_lang_String_IIIIIIIIHandler ()
        {
            // Delegate type: two handles, a String handle and eight ints, returning int.
            if (cb_barcodePrintPDF417_Ljava_lang_String_IIIIIIII == null)
                cb_barcodePrintPDF417_Ljava_lang_String_IIIIIIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIIIIIIII_I) n_BarcodePrintPDF417_Ljava_lang_String_IIIIIIII);
            return cb_barcodePrintPDF417_Ljava_lang_String_IIIIIIII;
        }

        /// <summary>
        /// Java-to-managed entry. pszBuffer is converted, and the eight ints are passed to the
        /// override in the same order.
        /// </summary>
        static int n_BarcodePrintPDF417_Ljava_lang_String_IIIIIIII (IntPtr jnienv, IntPtr native__this, IntPtr native_pszBuffer, int DataLength, int AppearanceToHeight, int AppearanceToWidth, int RowsNumber, int ColumnsNumber, int Xsize, int LineHeight, int nCorrectGrade)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? pszBuffer = JNIEnv.GetString (native_pszBuffer, JniHandleOwnership.DoNotTransfer);
            int __ret = __this.BarcodePrintPDF417 (pszBuffer, DataLength, AppearanceToHeight, AppearanceToWidth, RowsNumber, ColumnsNumber, Xsize, LineHeight, nCorrectGrade);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='barcodePrintPDF417' and count(parameter)=9 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='int'] and parameter[7][@type='int'] and parameter[8][@type='int'] and parameter[9][@type='int']]"
        [Register ("barcodePrintPDF417", "(Ljava/lang/String;IIIIIIII)I", "GetBarcodePrintPDF417_Ljava_lang_String_IIIIIIIIHandler")]
        public virtual unsafe int BarcodePrintPDF417 (string? pszBuffer, int DataLength, int AppearanceToHeight, int AppearanceToWidth, int RowsNumber, int ColumnsNumber, int Xsize, int LineHeight, int nCorrectGrade)
        {
            // The Java string is created before the try so the finally can always delete it.
            IntPtr native_pszBuffer = JNIEnv.NewString (pszBuffer);
            try {
                // Nine slots for (Ljava/lang/String;IIIIIIII)I. Adjacent int pairs such as
                // AppearanceToHeight and AppearanceToWidth, or RowsNumber and ColumnsNumber, must
                // keep this order, because JNI would accept a swap without complaint.
                JniArgumentValue* __args = stackalloc JniArgumentValue [9];
                __args [0] = new JniArgumentValue (native_pszBuffer);
                __args [1] = new JniArgumentValue (DataLength);
                __args [2] = new JniArgumentValue (AppearanceToHeight);
                __args [3] = new JniArgumentValue (AppearanceToWidth);
                __args [4] = new JniArgumentValue (RowsNumber);
                __args [5] = new JniArgumentValue (ColumnsNumber);
                __args [6] = new JniArgumentValue (Xsize);
                __args [7] = new JniArgumentValue (LineHeight);
                __args [8] = new JniArgumentValue (nCorrectGrade);
                // Calls the Java method through _members and passes back its int unchanged.
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("barcodePrintPDF417.(Ljava/lang/String;IIIIIIII)I", this, __args);
                return __rm;
            } finally {
                // Releases the temporary string on every exit path.
                JNIEnv.DeleteLocalRef (native_pszBuffer);
            }
        }

        /// <summary>
        /// Handler cache for barcodePrintQR.
        /// </summary>
        static Delegate cb_barcodePrintQR_Ljava_lang_String_IIIII;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in BarcodePrintQR's Register attribute. It builds the delegate
        /// once, then reuses it.
        /// </summary>
        static Delegate GetBarcodePrintQR_Ljava_lang_String_IIIIIHandler ()
        {
            // Delegate type: two handles, a String handle and five ints, with an int result.
            if (cb_barcodePrintQR_Ljava_lang_String_IIIII == null)
                cb_barcodePrintQR_Ljava_lang_String_IIIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIIIII_I) n_BarcodePrintQR_Ljava_lang_String_IIIII);
            return cb_barcodePrintQR_Ljava_lang_String_IIIII;
        }

        /// <summary>
        /// Java-to-managed entry. pszBuffer becomes a .NET string, and the five ints go to the
        /// override unchanged.
        /// </summary>
        static int n_BarcodePrintQR_Ljava_lang_String_IIIII (IntPtr jnienv, IntPtr native__this, IntPtr native_pszBuffer, int DataLength, int nOrgx, int BasicElementWidth, int SymbolType, int LanguageMode)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? pszBuffer = JNIEnv.GetString (native_pszBuffer, JniHandleOwnership.DoNotTransfer);
            int __ret = __this.BarcodePrintQR (pszBuffer, DataLength, nOrgx, BasicElementWidth, SymbolType, LanguageMode);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='barcodePrintQR' and count(parameter)=6 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='int']]"
        [Register ("barcodePrintQR", "(Ljava/lang/String;IIIII)I", "GetBarcodePrintQR_Ljava_lang_String_IIIIIHandler")]
        public virtual unsafe int BarcodePrintQR (string? pszBuffer, int DataLength, int nOrgx, int BasicElementWidth, int SymbolType, int LanguageMode)
        {
            // Java copy of pszBuffer, deleted in the finally block.
            IntPtr native_pszBuffer = JNIEnv.NewString (pszBuffer);
            try {
                // Six slots for (Ljava/lang/String;IIIII)I: the String and five ints in Java
                // parameter order.
                JniArgumentValue* __args = stackalloc JniArgumentValue [6];
                __args [0] = new JniArgumentValue (native_pszBuffer);
                __args [1] = new JniArgumentValue (DataLength);
                // nOrgx, BasicElementWidth, SymbolType and LanguageMode are forwarded without any
                // range check. DataLength is likewise not compared with the string.
                __args [2] = new JniArgumentValue (nOrgx);
                __args [3] = new JniArgumentValue (BasicElementWidth);
                __args [4] = new JniArgumentValue (SymbolType);
                __args [5] = new JniArgumentValue (LanguageMode);
                // Returns the Java int unchanged.
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("barcodePrintQR.(Ljava/lang/String;IIIII)I", this, __args);
                return __rm;
            } finally {
                // Releases the temporary string even when the call throws.
                JNIEnv.DeleteLocalRef (native_pszBuffer);
            }
        }

        /// <summary>
        /// Handler cache for cashdrawerOpen.
        /// </summary>
        static Delegate cb_cashdrawerOpen_III;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in CashdrawerOpen's Register attribute.
        /// </summary>
        static Delegate GetCashdrawerOpen_IIIHandler ()
        {
            // Delegate type: two handles and three ints, returning int. TextSetCharacterSpace
            // shares this shape.
            if (cb_cashdrawerOpen_III == null)
                cb_cashdrawerOpen_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIII_I) n_CashdrawerOpen_III);
            return cb_cashdrawerOpen_III;
        }

        /// <summary>
        /// Java-to-managed entry. With only int arguments, nothing has to be converted or copied
        /// back.
        /// </summary>
        static int n_CashdrawerOpen_III (IntPtr jnienv, IntPtr native__this, int CashdrawerID, int PulseOnTimes, int PulseOffTimes)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            int __ret = __this.CashdrawerOpen (CashdrawerID, PulseOnTimes, PulseOffTimes);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='cashdrawerOpen' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
        [Register ("cashdrawerOpen", "(III)I", "GetCashdrawerOpen_IIIHandler")]
        public virtual unsafe int CashdrawerOpen (int CashdrawerID, int PulseOnTimes, int PulseOffTimes)
        {
            // Only ints are passed, so no temporary Java object is created and the finally block
            // has nothing to release.
            try {
                // Three slots for (III)I, in the order CashdrawerID, PulseOnTimes, PulseOffTimes.
                // The pulse values are sent exactly as given.
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (CashdrawerID);
                __args [1] = new JniArgumentValue (PulseOnTimes);
                __args [2] = new JniArgumentValue (PulseOffTimes);
                // Returns the Java int unchanged.
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("cashdrawerOpen.(III)I", this, __args);
                return __rm;
            } finally {
            }
        }

        /// <summary>
        /// Handler cache for imageCreateRasterBitmap, the only method here whose Java side returns
        /// an object.
        /// </summary>
        static Delegate cb_imageCreateRasterBitmap_Ljava_lang_String_II;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in ImageCreateRasterBitmap's Register attribute.
        /// </summary>
        static Delegate GetImageCreateRasterBitmap_Ljava_lang_String_IIHandler ()
        {
            // This delegate type returns a reference instead of an int: two handles, a String
            // handle and two ints in, one IntPtr out.
            if (cb_imageCreateRasterBitmap_Ljava_lang_String_II == null)
                cb_imageCreateRasterBitmap_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_L) n_ImageCreateRasterBitmap_Ljava_lang_String_II);
            return cb_imageCreateRasterBitmap_Ljava_lang_String_II;
        }

        /// <summary>
        /// Returns a JNI handle because the Java method hands back an android.graphics.Bitmap.
        /// </summary>
        static IntPtr n_ImageCreateRasterBitmap_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_printText, int textSize, int bold)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // printText is copied into a .NET string; textSize and bold stay plain ints.
            string? printText = JNIEnv.GetString (native_printText, JniHandleOwnership.DoNotTransfer);
            // The override's Bitmap is turned into a new local reference, which Java receives as
            // the method result.
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ImageCreateRasterBitmap (printText, textSize, bold));
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='imageCreateRasterBitmap' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
        [Register ("imageCreateRasterBitmap", "(Ljava/lang/String;II)Landroid/graphics/Bitmap;", "GetImageCreateRasterBitmap_Ljava_lang_String_IIHandler")]
        public virtual unsafe global::Android.Graphics.Bitmap? ImageCreateRasterBitmap (string? printText, int textSize, int bold)
        {
            // Java copy of printText, deleted in the finally block.
            IntPtr native_printText = JNIEnv.NewString (printText);
            try {
                // Three slots for (Ljava/lang/String;II)Landroid/graphics/Bitmap;: a String and
                // two ints, returning a Bitmap.
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (native_printText);
                // bold is an int, not a bool, and is sent as given.
                __args [1] = new JniArgumentValue (textSize);
                __args [2] = new JniArgumentValue (bold);
                // InvokeVirtualObjectMethod is used because the result is an object reference
                // rather than an int.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("imageCreateRasterBitmap.(Ljava/lang/String;II)Landroid/graphics/Bitmap;", this, __args);
                // TransferLocalRef hands the returned local reference to the managed Bitmap
                // wrapper, which then owns it. The return type is nullable because the Java method
                // may return null.
                return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Only printText's temporary string is deleted here; the Bitmap reference already
                // belongs to the wrapper built in the return statement.
                JNIEnv.DeleteLocalRef (native_printText);
            }
        }

        /// <summary>
        /// Handler cache for imageDownloadToPrinterFlash, one of two methods here that take a
        /// Bitmap array.
        /// </summary>
        static Delegate cb_imageDownloadToPrinterFlash_IarrayLandroid_graphics_Bitmap_I;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in ImageDownloadToPrinterFlash's Register attribute.
        /// </summary>
        static Delegate GetImageDownloadToPrinterFlash_IarrayLandroid_graphics_Bitmap_IHandler ()
        {
            // Delegate type: two handles, an int, an array handle and an int, with an int result.
            // ImageDownloadToPrinterRAM uses the same shape with a single Bitmap in that position.
            if (cb_imageDownloadToPrinterFlash_IarrayLandroid_graphics_Bitmap_I == null)
                cb_imageDownloadToPrinterFlash_IarrayLandroid_graphics_Bitmap_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILI_I) n_ImageDownloadToPrinterFlash_IarrayLandroid_graphics_Bitmap_I);
            return cb_imageDownloadToPrinterFlash_IarrayLandroid_graphics_Bitmap_I;
        }

        /// <summary>
        /// Java-to-managed entry for an array. The Java Bitmap[] is read into a managed array, the
        /// override runs, and the array is written back so changes made by the override reach the
        /// Java caller.
        /// </summary>
        static int n_ImageDownloadToPrinterFlash_IarrayLandroid_graphics_Bitmap_I (IntPtr jnienv, IntPtr native__this, int image_num, IntPtr native_cg_image, int PrinterWidth)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // GetArray builds a managed Bitmap[] with one wrapper per Java element and leaves the
            // array reference with the caller.
            var cg_image = (global::Android.Graphics.Bitmap[]?) JNIEnv.GetArray (native_cg_image, JniHandleOwnership.DoNotTransfer, typeof (global::Android.Graphics.Bitmap));
            int __ret = __this.ImageDownloadToPrinterFlash (image_num, cg_image, PrinterWidth);
            // Copies the managed elements back into the Java array, so an element the override
            // replaced is visible to Java. This is skipped when the managed array is null.
            if (cg_image != null) JNIEnv.CopyArray (cg_image, native_cg_image);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='imageDownloadToPrinterFlash' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='android.graphics.Bitmap[]'] and parameter[3][@type='int']]"
        [Register ("imageDownloadToPrinterFlash", "(I[Landroid/graphics/Bitmap;I)I", "GetImageDownloadToPrinterFlash_IarrayLandroid_graphics_Bitmap_IHandler")]
        public virtual unsafe int ImageDownloadToPrinterFlash (int image_num, global::Android.Graphics.Bitmap?[]? cg_image, int PrinterWidth)
        {
            // Creates a Java Bitmap[] holding the references of cg_image's elements. It is a
            // separate array from cg_image, which is why the finally block copies its contents
            // back.
            IntPtr native_cg_image = JNIEnv.NewArray (cg_image);
            try {
                // Three slots for (I[Landroid/graphics/Bitmap;I)I: an int, a Bitmap array and an
                // int.
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                // image_num is sent as given and is not compared with the array length; 3 with a
                // two-element array reaches Java unchanged.
                __args [0] = new JniArgumentValue (image_num);
                __args [1] = new JniArgumentValue (native_cg_image);
                __args [2] = new JniArgumentValue (PrinterWidth);
                // Calls Java and returns its int unchanged.
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("imageDownloadToPrinterFlash.(I[Landroid/graphics/Bitmap;I)I", this, __args);
                return __rm;
            } finally {
                if (cg_image != null) {
                    // Copies the Java array's elements back into cg_image, so a Bitmap the Java
                    // method stores into the array replaces the managed element. This runs even if
                    // the call threw.
                    JNIEnv.CopyArray (native_cg_image, cg_image);
                    // The Java array is deleted only inside this null check, so both the copy-back
                    // and the release depend on cg_image being non-null.
                    JNIEnv.DeleteLocalRef (native_cg_image);
                }
                // Keeps cg_image reachable until the copy-back has finished.
                global::System.GC.KeepAlive (cg_image);
            }
        }

        /// <summary>
        /// Handler cache for imageDownloadToPrinterRAM.
        /// </summary>
        static Delegate cb_imageDownloadToPrinterRAM_ILandroid_graphics_Bitmap_I;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in ImageDownloadToPrinterRAM's Register attribute.
        /// </summary>
        static Delegate GetImageDownloadToPrinterRAM_ILandroid_graphics_Bitmap_IHandler ()
        {
            // Delegate type: two handles, an int, a Bitmap handle and an int, returning int.
            if (cb_imageDownloadToPrinterRAM_ILandroid_graphics_Bitmap_I == null)
                cb_imageDownloadToPrinterRAM_ILandroid_graphics_Bitmap_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILI_I) n_ImageDownloadToPrinterRAM_ILandroid_graphics_Bitmap_I);
            return cb_imageDownloadToPrinterRAM_ILandroid_graphics_Bitmap_I;
        }

        /// <summary>
        /// Java-to-managed entry. A single Bitmap arrives as a handle, so unlike the array version
        /// nothing is copied back.
        /// </summary>
        static int n_ImageDownloadToPrinterRAM_ILandroid_graphics_Bitmap_I (IntPtr jnienv, IntPtr native__this, int ImageID, IntPtr native_image, int PrinterWidth)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Wraps the Bitmap handle without taking ownership; the Java caller still owns the
            // reference.
            global::Android.Graphics.Bitmap? image = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_image, JniHandleOwnership.DoNotTransfer);
            int __ret = __this.ImageDownloadToPrinterRAM (ImageID, image, PrinterWidth);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='imageDownloadToPrinterRAM' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='android.graphics.Bitmap'] and parameter[3][@type='int']]"
        [Register ("imageDownloadToPrinterRAM", "(ILandroid/graphics/Bitmap;I)I", "GetImageDownloadToPrinterRAM_ILandroid_graphics_Bitmap_IHandler")]
        public virtual unsafe int ImageDownloadToPrinterRAM (int ImageID, global::Android.Graphics.Bitmap? image, int PrinterWidth)
        {
            // A single Bitmap is passed by the handle of its existing Java object. Unlike
            // ImageDownloadToPrinterFlash, no temporary Java object is made and nothing needs
            // copying back.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (ImageID);
                // A null image becomes a zero handle, which Java sees as null.
                __args [1] = new JniArgumentValue ((image == null) ? IntPtr.Zero : ((global::Java.Lang.Object) image).Handle);
                __args [2] = new JniArgumentValue (PrinterWidth);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("imageDownloadToPrinterRAM.(ILandroid/graphics/Bitmap;I)I", this, __args);
                return __rm;
            } finally {
                // Keeps image alive until Java returns, because __args holds only its raw handle.
                global::System.GC.KeepAlive (image);
            }
        }

        /// <summary>
        /// Handler cache for imageFlashPrint.
        /// </summary>
        static Delegate cb_imageFlashPrint_II;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in ImageFlashPrint's Register attribute.
        /// </summary>
        static Delegate GetImageFlashPrint_IIHandler ()
        {
            // Delegate type: two handles and two ints, returning int. Nine methods in this class
            // share this two-int shape.
            if (cb_imageFlashPrint_II == null)
                cb_imageFlashPrint_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_I) n_ImageFlashPrint_II);
            return cb_imageFlashPrint_II;
        }

        /// <summary>
        /// Java-to-managed entry. Both arguments are ints and pass straight to the override.
        /// </summary>
        static int n_ImageFlashPrint_II (IntPtr jnienv, IntPtr native__this, int ImageID, int Mode)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            int __ret = __this.ImageFlashPrint (ImageID, Mode);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='imageFlashPrint' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
        [Register ("imageFlashPrint", "(II)I", "GetImageFlashPrint_IIHandler")]
        public virtual unsafe int ImageFlashPrint (int ImageID, int Mode)
        {
            // Only ints are passed, so nothing is allocated on the Java side and nothing is
            // released.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                // ImageID and Mode fill the two slots of (II)I. ImageID is not checked against any
                // ID used with the download methods.
                __args [0] = new JniArgumentValue (ImageID);
                __args [1] = new JniArgumentValue (Mode);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("imageFlashPrint.(II)I", this, __args);
                // Returns the Java int unchanged.
                return __rm;
            } finally {
            }
        }

        /// <summary>
        /// Handler cache for imageRAMPrint.
        /// </summary>
        static Delegate cb_imageRAMPrint_II;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in ImageRAMPrint's Register attribute.
        /// </summary>
        static Delegate GetImageRAMPrint_IIHandler ()
        {
            // Same two-int delegate shape as imageFlashPrint.
            if (cb_imageRAMPrint_II == null)
                cb_imageRAMPrint_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_I) n_ImageRAMPrint_II);
            return cb_imageRAMPrint_II;
        }

        /// <summary>
        /// Java-to-managed entry. ImageID and Mode go to the override as received.
        /// </summary>
        static int n_ImageRAMPrint_II (IntPtr jnienv, IntPtr native__this, int ImageID, int Mode)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            int __ret = __this.ImageRAMPrint (ImageID, Mode);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='imageRAMPrint' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
        [Register ("imageRAMPrint", "(II)I", "GetImageRAMPrint_IIHandler")]
        public virtual unsafe int ImageRAMPrint (int ImageID, int Mode)
        {
            // Two int slots and nothing to release.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (ImageID);
                __args [1] = new JniArgumentValue (Mode);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("imageRAMPrint.(II)I", this, __args);
                return __rm;
            } finally {
            }
        }

        /// <summary>
        /// Handler cache for imageStandardModePrint.
        /// </summary>
        static Delegate cb_imageStandardModePrint_Landroid_graphics_Bitmap_III;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in ImageStandardModePrint's Register attribute.
        /// </summary>
        static Delegate GetImageStandardModePrint_Landroid_graphics_Bitmap_IIIHandler ()
        {
            // Delegate type: two handles, a Bitmap handle and three ints, returning int.
            if (cb_imageStandardModePrint_Landroid_graphics_Bitmap_III == null)
                cb_imageStandardModePrint_Landroid_graphics_Bitmap_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIII_I) n_ImageStandardModePrint_Landroid_graphics_Bitmap_III);
            return cb_imageStandardModePrint_Landroid_graphics_Bitmap_III;
        }

        /// <summary>
        /// Java-to-managed entry. The Bitmap handle is wrapped without ownership, and the three
        /// ints are passed on.
        /// </summary>
        static int n_ImageStandardModePrint_Landroid_graphics_Bitmap_III (IntPtr jnienv, IntPtr native__this, IntPtr native_image, int SingleDoubleFlag, int StartHorPos, int PrinterWidth)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.Graphics.Bitmap? image = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_image, JniHandleOwnership.DoNotTransfer);
            int __ret = __this.ImageStandardModePrint (image, SingleDoubleFlag, StartHorPos, PrinterWidth);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='imageStandardModePrint' and count(parameter)=4 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
        [Register ("imageStandardModePrint", "(Landroid/graphics/Bitmap;III)I", "GetImageStandardModePrint_Landroid_graphics_Bitmap_IIIHandler")]
        public virtual unsafe int ImageStandardModePrint (global::Android.Graphics.Bitmap? image, int SingleDoubleFlag, int StartHorPos, int PrinterWidth)
        {
            // The Bitmap goes by its existing handle, so the only cleanup is keeping it alive
            // during the call.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                // A null image is sent as a zero handle.
                __args [0] = new JniArgumentValue ((image == null) ? IntPtr.Zero : ((global::Java.Lang.Object) image).Handle);
                // SingleDoubleFlag, StartHorPos and PrinterWidth are plain ints with no range
                // check.
                __args [1] = new JniArgumentValue (SingleDoubleFlag);
                __args [2] = new JniArgumentValue (StartHorPos);
                __args [3] = new JniArgumentValue (PrinterWidth);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("imageStandardModePrint.(Landroid/graphics/Bitmap;III)I", this, __args);
                return __rm;
            } finally {
                // Keeps image reachable while Java reads its handle.
                global::System.GC.KeepAlive (image);
            }
        }

        /// <summary>
        /// Handler cache for imageStandardModeRasterPrint.
        /// </summary>
        static Delegate cb_imageStandardModeRasterPrint_Landroid_graphics_Bitmap_I;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in ImageStandardModeRasterPrint's Register attribute.
        /// </summary>
        static Delegate GetImageStandardModeRasterPrint_Landroid_graphics_Bitmap_IHandler ()
        {
            // Same one-reference, one-int delegate shape as barcodePrintMaxicode, here carrying a
            // Bitmap instead of a String.
            if (cb_imageStandardModeRasterPrint_Landroid_graphics_Bitmap_I == null)
                cb_imageStandardModeRasterPrint_Landroid_graphics_Bitmap_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_I) n_ImageStandardModeRasterPrint_Landroid_graphics_Bitmap_I);
            return cb_imageStandardModeRasterPrint_Landroid_graphics_Bitmap_I;
        }

        /// <summary>
        /// Java-to-managed entry. It wraps the Bitmap without ownership and calls the override with
        /// PrinterWidth.
        /// </summary>
        static int n_ImageStandardModeRasterPrint_Landroid_graphics_Bitmap_I (IntPtr jnienv, IntPtr native__this, IntPtr native_image, int PrinterWidth)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.Graphics.Bitmap? image = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_image, JniHandleOwnership.DoNotTransfer);
            int __ret = __this.ImageStandardModeRasterPrint (image, PrinterWidth);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='imageStandardModeRasterPrint' and count(parameter)=2 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='int']]"
        [Register ("imageStandardModeRasterPrint", "(Landroid/graphics/Bitmap;I)I", "GetImageStandardModeRasterPrint_Landroid_graphics_Bitmap_IHandler")]
        public virtual unsafe int ImageStandardModeRasterPrint (global::Android.Graphics.Bitmap? image, int PrinterWidth)
        {
            // Passes the Bitmap's existing handle and PrinterWidth; no Java copy is made.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue ((image == null) ? IntPtr.Zero : ((global::Java.Lang.Object) image).Handle);
                __args [1] = new JniArgumentValue (PrinterWidth);
                // Calls (Landroid/graphics/Bitmap;I)I; the int result comes back unchanged.
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("imageStandardModeRasterPrint.(Landroid/graphics/Bitmap;I)I", this, __args);
                return __rm;
            } finally {
                // Keeps image alive until the call returns.
                global::System.GC.KeepAlive (image);
            }
        }

        /// <summary>
        /// Handler cache for pageModeClearBuffer.
        /// </summary>
        static Delegate cb_pageModeClearBuffer;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in PageModeClearBuffer's Register attribute.
        /// </summary>
        static Delegate GetPageModeClearBufferHandler ()
        {
            // Delegate type with only the two handles and an int result. PageModePrint and
            // SystemReset use the same shape.
            if (cb_pageModeClearBuffer == null)
                cb_pageModeClearBuffer = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_PageModeClearBuffer);
            return cb_pageModeClearBuffer;
        }

        /// <summary>
        /// Java-to-managed entry with no arguments besides the object itself.
        /// </summary>
        static int n_PageModeClearBuffer (IntPtr jnienv, IntPtr native__this)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            int __ret = __this.PageModeClearBuffer ();
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='pageModeClearBuffer' and count(parameter)=0]"
        [Register ("pageModeClearBuffer", "()I", "GetPageModeClearBufferHandler")]
        public virtual unsafe int PageModeClearBuffer ()
        {
            try {
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("pageModeClearBuffer.()I", this, null);
                return __rm;
            } finally {
            }
        }

        /// <summary>
        /// Handler cache for pageModePrint.
        /// </summary>
        static Delegate cb_pageModePrint;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in PageModePrint's Register attribute.
        /// </summary>
        static Delegate GetPageModePrintHandler ()
        {
            if (cb_pageModePrint == null)
                cb_pageModePrint = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_PageModePrint);
            return cb_pageModePrint;
        }

        /// <summary>
        /// Java-to-managed entry without data arguments.
        /// </summary>
        static int n_PageModePrint (IntPtr jnienv, IntPtr native__this)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            int __ret = __this.PageModePrint ();
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='pageModePrint' and count(parameter)=0]"
        [Register ("pageModePrint", "()I", "GetPageModePrintHandler")]
        public virtual unsafe int PageModePrint ()
        {
            try {
                // With no arguments, null stands in for __args; the Java int is returned as is.
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("pageModePrint.()I", this, null);
                return __rm;
            } finally {
            }
        }

        /// <summary>
        /// Handler cache for pageModeSetPrintArea.
        /// </summary>
        static Delegate cb_pageModeSetPrintArea_IIIII;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in PageModeSetPrintArea's Register attribute.
        /// </summary>
        static Delegate GetPageModeSetPrintArea_IIIIIHandler ()
        {
            // Delegate type: two handles and five ints, returning int.
            if (cb_pageModeSetPrintArea_IIIII == null)
                cb_pageModeSetPrintArea_IIIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIIII_I) n_PageModeSetPrintArea_IIIII);
            return cb_pageModeSetPrintArea_IIIII;
        }

        /// <summary>
        /// Java-to-managed entry. The five ints reach the override in Java's order.
        /// </summary>
        static int n_PageModeSetPrintArea_IIIII (IntPtr jnienv, IntPtr native__this, int X, int Y, int AreaWidth, int AreaHeight, int Direction)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            int __ret = __this.PageModeSetPrintArea (X, Y, AreaWidth, AreaHeight, Direction);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='pageModeSetPrintArea' and count(parameter)=5 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
        [Register ("pageModeSetPrintArea", "(IIIII)I", "GetPageModeSetPrintArea_IIIIIHandler")]
        public virtual unsafe int PageModeSetPrintArea (int X, int Y, int AreaWidth, int AreaHeight, int Direction)
        {
            try {
                // Five slots for (IIIII)I: X, Y, AreaWidth, AreaHeight, Direction. All are ints,
                // so swapping X and Y, or width and height, would still run; the order must follow
                // the Java method.
                JniArgumentValue* __args = stackalloc JniArgumentValue [5];
                __args [0] = new JniArgumentValue (X);
                __args [1] = new JniArgumentValue (Y);
                __args [2] = new JniArgumentValue (AreaWidth);
                __args [3] = new JniArgumentValue (AreaHeight);
                __args [4] = new JniArgumentValue (Direction);
                // Returns Java's int. This method does not check that the area is non-empty or
                // that Direction has any particular value.
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("pageModeSetPrintArea.(IIIII)I", this, __args);
                return __rm;
            } finally {
            }
        }

        /// <summary>
        /// Handler cache for pageModeSetStartingPosition.
        /// </summary>
        static Delegate cb_pageModeSetStartingPosition_II;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in PageModeSetStartingPosition's Register attribute.
        /// </summary>
        static Delegate GetPageModeSetStartingPosition_IIHandler ()
        {
            if (cb_pageModeSetStartingPosition_II == null)
                cb_pageModeSetStartingPosition_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_I) n_PageModeSetStartingPosition_II);
            return cb_pageModeSetStartingPosition_II;
        }

        /// <summary>
        /// Java-to-managed entry. X and Y pass through unchanged.
        /// </summary>
        static int n_PageModeSetStartingPosition_II (IntPtr jnienv, IntPtr native__this, int X, int Y)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            int __ret = __this.PageModeSetStartingPosition (X, Y);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='pageModeSetStartingPosition' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
        [Register ("pageModeSetStartingPosition", "(II)I", "GetPageModeSetStartingPosition_IIHandler")]
        public virtual unsafe int PageModeSetStartingPosition (int X, int Y)
        {
            try {
                // Two slots for (II)I, X then Y. Negative values are not rejected here.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (X);
                __args [1] = new JniArgumentValue (Y);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("pageModeSetStartingPosition.(II)I", this, __args);
                // Returns the Java int unchanged.
                return __rm;
            } finally {
            }
        }

        /// <summary>
        /// Handler cache for recordCommunicationData, which has the same parameter list as
        /// LogTrace.
        /// </summary>
        static Delegate cb_recordCommunicationData_Landroid_content_Context_ILjava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in RecordCommunicationData's Register attribute.
        /// </summary>
        static Delegate GetRecordCommunicationData_Landroid_content_Context_ILjava_lang_String_Handler ()
        {
            // Same delegate shape as LogTrace: two handles, a Context handle, an int and a String
            // handle.
            if (cb_recordCommunicationData_Landroid_content_Context_ILjava_lang_String_ == null)
                cb_recordCommunicationData_Landroid_content_Context_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_I) n_RecordCommunicationData_Landroid_content_Context_ILjava_lang_String_);
            return cb_recordCommunicationData_Landroid_content_Context_ILjava_lang_String_;
        }

        /// <summary>
        /// Java-to-managed entry. The Context is wrapped without ownership, FileName becomes a .NET
        /// string, and IsRecord stays an int.
        /// </summary>
        static int n_RecordCommunicationData_Landroid_content_Context_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_contexts, int IsRecord, IntPtr native_FileName)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.Content.Context? contexts = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_contexts, JniHandleOwnership.DoNotTransfer);
            string? FileName = JNIEnv.GetString (native_FileName, JniHandleOwnership.DoNotTransfer);
            int __ret = __this.RecordCommunicationData (contexts, IsRecord, FileName);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='recordCommunicationData' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
        [Register ("recordCommunicationData", "(Landroid/content/Context;ILjava/lang/String;)I", "GetRecordCommunicationData_Landroid_content_Context_ILjava_lang_String_Handler")]
        public virtual unsafe int RecordCommunicationData (global::Android.Content.Context? contexts, int IsRecord, string? FileName)
        {
            // Java copy of FileName, made before the try so the finally can delete it. The Context
            // is passed by its existing handle.
            IntPtr native_FileName = JNIEnv.NewString (FileName);
            try {
                // Three slots for (Landroid/content/Context;ILjava/lang/String;)I, the same
                // descriptor as LogTrace; only the method name in the key differs.
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                // A null Context is sent as a zero handle.
                __args [0] = new JniArgumentValue ((contexts == null) ? IntPtr.Zero : ((global::Java.Lang.Object) contexts).Handle);
                // IsRecord is forwarded as any int and is not limited to RecordLog or NoRecodeLog.
                __args [1] = new JniArgumentValue (IsRecord);
                __args [2] = new JniArgumentValue (native_FileName);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("recordCommunicationData.(Landroid/content/Context;ILjava/lang/String;)I", this, __args);
                return __rm;
            } finally {
                // Deletes the temporary string on every exit path.
                JNIEnv.DeleteLocalRef (native_FileName);
                // Keeps contexts alive until Java has returned, since __args held only its raw
                // handle.
                global::System.GC.KeepAlive (contexts);
            }
        }

        /// <summary>
        /// Handler cache for standardModeSetPrintAreaWidth.
        /// </summary>
        static Delegate cb_standardModeSetPrintAreaWidth_II;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in StandardModeSetPrintAreaWidth's Register attribute.
        /// </summary>
        static Delegate GetStandardModeSetPrintAreaWidth_IIHandler ()
        {
            if (cb_standardModeSetPrintAreaWidth_II == null)
                cb_standardModeSetPrintAreaWidth_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_I) n_StandardModeSetPrintAreaWidth_II);
            return cb_standardModeSetPrintAreaWidth_II;
        }

        /// <summary>
        /// Java-to-managed entry. LeftMargin and Width go to the override as received.
        /// </summary>
        static int n_StandardModeSetPrintAreaWidth_II (IntPtr jnienv, IntPtr native__this, int LeftMargin, int Width)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            int __ret = __this.StandardModeSetPrintAreaWidth (LeftMargin, Width);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='standardModeSetPrintAreaWidth' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
        [Register ("standardModeSetPrintAreaWidth", "(II)I", "GetStandardModeSetPrintAreaWidth_IIHandler")]
        public virtual unsafe int StandardModeSetPrintAreaWidth (int LeftMargin, int Width)
        {
            try {
                // Two slots for (II)I, LeftMargin then Width. Their sum is not checked against
                // anything, so 100 and 600 are sent as given.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (LeftMargin);
                __args [1] = new JniArgumentValue (Width);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("standardModeSetPrintAreaWidth.(II)I", this, __args);
                // Returns Java's int unchanged.
                return __rm;
            } finally {
            }
        }

        /// <summary>
        /// Handler cache for standardModeSetStartingPosition.
        /// </summary>
        static Delegate cb_standardModeSetStartingPosition_I;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in StandardModeSetStartingPosition's Register attribute.
        /// </summary>
        static Delegate GetStandardModeSetStartingPosition_IHandler ()
        {
            // Delegate type: two handles and one int, returning int. Twelve methods in this class
            // use this one-int shape.
            if (cb_standardModeSetStartingPosition_I == null)
                cb_standardModeSetStartingPosition_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_StandardModeSetStartingPosition_I);
            return cb_standardModeSetStartingPosition_I;
        }

        /// <summary>
        /// Java-to-managed entry. X goes to the override unchanged.
        /// </summary>
        static int n_StandardModeSetStartingPosition_I (IntPtr jnienv, IntPtr native__this, int X)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            int __ret = __this.StandardModeSetStartingPosition (X);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='standardModeSetStartingPosition' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register ("standardModeSetStartingPosition", "(I)I", "GetStandardModeSetStartingPosition_IHandler")]
        public virtual unsafe int StandardModeSetStartingPosition (int X)
        {
            try {
                // One slot for (I)I; X is sent without a range check.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (X);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("standardModeSetStartingPosition.(I)I", this, __args);
                // Returns the Java int unchanged.
                return __rm;
            } finally {
            }
        }

        /// <summary>
        /// Handler cache for systemCutPaper.
        /// </summary>
        static Delegate cb_systemCutPaper_II;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in SystemCutPaper's Register attribute.
        /// </summary>
        static Delegate GetSystemCutPaper_IIHandler ()
        {
            if (cb_systemCutPaper_II == null)
                cb_systemCutPaper_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_I) n_SystemCutPaper_II);
            return cb_systemCutPaper_II;
        }

        /// <summary>
        /// Java-to-managed entry. CutMode and FeedDistance pass through unchanged.
        /// </summary>
        static int n_SystemCutPaper_II (IntPtr jnienv, IntPtr native__this, int CutMode, int FeedDistance)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            int __ret = __this.SystemCutPaper (CutMode, FeedDistance);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='systemCutPaper' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
        [Register ("systemCutPaper", "(II)I", "GetSystemCutPaper_IIHandler")]
        public virtual unsafe int SystemCutPaper (int CutMode, int FeedDistance)
        {
            try {
                // Two slots for (II)I. CutMode is not checked against CutFullImmdediately (0),
                // CutPartImmdediately (1) or CutPartAfterFeed (66), so any int reaches Java.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (CutMode);
                __args [1] = new JniArgumentValue (FeedDistance);
                // FeedDistance is sent as given whatever CutMode is, and Java's int is returned.
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("systemCutPaper.(II)I", this, __args);
                return __rm;
            } finally {
            }
        }

        /// <summary>
        /// Handler cache for systemDownloadFile.
        /// </summary>
        static Delegate cb_systemDownloadFile_Ljava_lang_String_I;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in SystemDownloadFile's Register attribute.
        /// </summary>
        static Delegate GetSystemDownloadFile_Ljava_lang_String_IHandler ()
        {
            if (cb_systemDownloadFile_Ljava_lang_String_I == null)
                cb_systemDownloadFile_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_I) n_SystemDownloadFile_Ljava_lang_String_I);
            return cb_systemDownloadFile_Ljava_lang_String_I;
        }

        /// <summary>
        /// Java-to-managed entry. FileName becomes a .NET string and TimeOut stays an int.
        /// </summary>
        static int n_SystemDownloadFile_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_FileName, int TimeOut)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? FileName = JNIEnv.GetString (native_FileName, JniHandleOwnership.DoNotTransfer);
            int __ret = __this.SystemDownloadFile (FileName, TimeOut);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='systemDownloadFile' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
        [Register ("systemDownloadFile", "(Ljava/lang/String;I)I", "GetSystemDownloadFile_Ljava_lang_String_IHandler")]
        public virtual unsafe int SystemDownloadFile (string? FileName, int TimeOut)
        {
            // Java copy of FileName, made before the try so it is always deleted. This method
            // itself does not open or check the file.
            IntPtr native_FileName = JNIEnv.NewString (FileName);
            try {
                // Two slots for (Ljava/lang/String;I)I, the same descriptor shape as
                // barcodePrintMaxicode.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_FileName);
                // TimeOut is forwarded as the caller gives it; no default is substituted, even for
                // 0.
                __args [1] = new JniArgumentValue (TimeOut);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("systemDownloadFile.(Ljava/lang/String;I)I", this, __args);
                return __rm;
            } finally {
                // Deletes the temporary string on every exit path.
                JNIEnv.DeleteLocalRef (native_FileName);
            }
        }

        /// <summary>
        /// Handler cache for systemFeedLine.
        /// </summary>
        static Delegate cb_systemFeedLine_I;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in SystemFeedLine's Register attribute.
        /// </summary>
        static Delegate GetSystemFeedLine_IHandler ()
        {
            if (cb_systemFeedLine_I == null)
                cb_systemFeedLine_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_SystemFeedLine_I);
            return cb_systemFeedLine_I;
        }

        /// <summary>
        /// Java-to-managed entry. LineNum passes to the override unchanged.
        /// </summary>
        static int n_SystemFeedLine_I (IntPtr jnienv, IntPtr native__this, int LineNum)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            int __ret = __this.SystemFeedLine (LineNum);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='systemFeedLine' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register ("systemFeedLine", "(I)I", "GetSystemFeedLine_IHandler")]
        public virtual unsafe int SystemFeedLine (int LineNum)
        {
            try {
                // One slot for (I)I. A LineNum of 0 or a negative number is sent to Java as is.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (LineNum);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("systemFeedLine.(I)I", this, __args);
                // Returns the Java int unchanged.
                return __rm;
            } finally {
            }
        }

        /// <summary>
        /// Handler cache for systemQueryStatus, whose byte buffer is copied in both directions.
        /// </summary>
        static Delegate cb_systemQueryStatus_arrayBII;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in SystemQueryStatus's Register attribute.
        /// </summary>
        static Delegate GetSystemQueryStatus_arrayBIIHandler ()
        {
            // Delegate type: two handles, an array handle and two ints, returning int.
            if (cb_systemQueryStatus_arrayBII == null)
                cb_systemQueryStatus_arrayBII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_I) n_SystemQueryStatus_arrayBII);
            return cb_systemQueryStatus_arrayBII;
        }

        /// <summary>
        /// Java-to-managed entry. The Java byte[] is read into a managed array, the override runs,
        /// and the bytes are copied back so what the override writes reaches the Java caller.
        /// </summary>
        static int n_SystemQueryStatus_arrayBII (IntPtr jnienv, IntPtr native__this, IntPtr native_QueryStatusBuffer, int ReadSize, int Port_type)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // GetArray makes a managed copy of the Java bytes; the Java array reference stays with
            // the caller.
            var QueryStatusBuffer = (byte[]?) JNIEnv.GetArray (native_QueryStatusBuffer, JniHandleOwnership.DoNotTransfer, typeof (byte));
            int __ret = __this.SystemQueryStatus (QueryStatusBuffer, ReadSize, Port_type);
            // Writes the managed bytes back into the Java array. This is skipped when the managed
            // array is null.
            if (QueryStatusBuffer != null) JNIEnv.CopyArray (QueryStatusBuffer, native_QueryStatusBuffer);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='systemQueryStatus' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
        [Register ("systemQueryStatus", "([BII)I", "GetSystemQueryStatus_arrayBIIHandler")]
        public virtual unsafe int SystemQueryStatus (byte[]? QueryStatusBuffer, int ReadSize, int Port_type)
        {
            // Creates a Java byte[] holding a copy of QueryStatusBuffer's current bytes. The Java
            // method works on that copy, not on the managed array.
            IntPtr native_QueryStatusBuffer = JNIEnv.NewArray (QueryStatusBuffer);
            try {
                // Three slots for ([BII)I: the byte array, ReadSize and Port_type.
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (native_QueryStatusBuffer);
                // ReadSize is not compared with QueryStatusBuffer.Length. A 4-byte buffer with
                // ReadSize 8 is sent as given, and the buffer is neither grown nor trimmed.
                __args [1] = new JniArgumentValue (ReadSize);
                // Port_type is not checked against Firstport (1) or Secondport (2).
                __args [2] = new JniArgumentValue (Port_type);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("systemQueryStatus.([BII)I", this, __args);
                return __rm;
            } finally {
                if (QueryStatusBuffer != null) {
                    // Copies the Java array back into QueryStatusBuffer, so any bytes the Java
                    // method wrote become visible to the caller. Results must be read from the
                    // caller's own array after the call, not from a copy taken before it.
                    JNIEnv.CopyArray (native_QueryStatusBuffer, QueryStatusBuffer);
                    // The Java array is released only when QueryStatusBuffer is non-null, together
                    // with the copy-back.
                    JNIEnv.DeleteLocalRef (native_QueryStatusBuffer);
                }
                // Keeps the managed buffer reachable until the copy-back has finished.
                global::System.GC.KeepAlive (QueryStatusBuffer);
            }
        }

        /// <summary>
        /// Handler cache for systemReset.
        /// </summary>
        static Delegate cb_systemReset;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in SystemReset's Register attribute.
        /// </summary>
        static Delegate GetSystemResetHandler ()
        {
            if (cb_systemReset == null)
                cb_systemReset = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_SystemReset);
            return cb_systemReset;
        }

        /// <summary>
        /// Java-to-managed entry with no data arguments.
        /// </summary>
        static int n_SystemReset (IntPtr jnienv, IntPtr native__this)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            int __ret = __this.SystemReset ();
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='systemReset' and count(parameter)=0]"
        [Register ("systemReset", "()I", "GetSystemResetHandler")]
        public virtual unsafe int SystemReset ()
        {
            try {
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("systemReset.()I", this, null);
                return __rm;
            } finally {
            }
        }

        /// <summary>
        /// Handler cache for systemSelectPaperType.
        /// </summary>
        static Delegate cb_systemSelectPaperType_I;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in SystemSelectPaperType's Register attribute.
        /// </summary>
        static Delegate GetSystemSelectPaperType_IHandler ()
        {
            if (cb_systemSelectPaperType_I == null)
                cb_systemSelectPaperType_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_SystemSelectPaperType_I);
            return cb_systemSelectPaperType_I;
        }

        /// <summary>
        /// Java-to-managed entry. PaperType passes to the override unchanged.
        /// </summary>
        static int n_SystemSelectPaperType_I (IntPtr jnienv, IntPtr native__this, int PaperType)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            int __ret = __this.SystemSelectPaperType (PaperType);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='systemSelectPaperType' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register ("systemSelectPaperType", "(I)I", "GetSystemSelectPaperType_IHandler")]
        public virtual unsafe int SystemSelectPaperType (int PaperType)
        {
            try {
                // One slot for (I)I. PaperType is not limited to the PaperType constants 0, 1 and
                // 2, so 3 also reaches Java.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (PaperType);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("systemSelectPaperType.(I)I", this, __args);
                // Returns the Java int unchanged.
                return __rm;
            } finally {
            }
        }

        /// <summary>
        /// Handler cache for systemSelectPrintMode.
        /// </summary>
        static Delegate cb_systemSelectPrintMode_I;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in SystemSelectPrintMode's Register attribute.
        /// </summary>
        static Delegate GetSystemSelectPrintMode_IHandler ()
        {
            if (cb_systemSelectPrintMode_I == null)
                cb_systemSelectPrintMode_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_SystemSelectPrintMode_I);
            return cb_systemSelectPrintMode_I;
        }

        /// <summary>
        /// Java-to-managed entry. Mode passes through as received.
        /// </summary>
        static int n_SystemSelectPrintMode_I (IntPtr jnienv, IntPtr native__this, int Mode)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            int __ret = __this.SystemSelectPrintMode (Mode);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='systemSelectPrintMode' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register ("systemSelectPrintMode", "(I)I", "GetSystemSelectPrintMode_IHandler")]
        public virtual unsafe int SystemSelectPrintMode (int Mode)
        {
            try {
                // One slot for (I)I. Mode is sent unchecked, so values other than
                // PrintModeStandard (0) and PrintModePage (1) also reach Java.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (Mode);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("systemSelectPrintMode.(I)I", this, __args);
                // Returns Java's int unchanged.
                return __rm;
            } finally {
            }
        }

        /// <summary>
        /// Handler cache for systemSetMotionUnit.
        /// </summary>
        static Delegate cb_systemSetMotionUnit_II;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in SystemSetMotionUnit's Register attribute.
        /// </summary>
        static Delegate GetSystemSetMotionUnit_IIHandler ()
        {
            if (cb_systemSetMotionUnit_II == null)
                cb_systemSetMotionUnit_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_I) n_SystemSetMotionUnit_II);
            return cb_systemSetMotionUnit_II;
        }

        /// <summary>
        /// Java-to-managed entry. Both units pass to the override unchanged.
        /// </summary>
        static int n_SystemSetMotionUnit_II (IntPtr jnienv, IntPtr native__this, int HorizontalUnit, int VerticalUnit)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            int __ret = __this.SystemSetMotionUnit (HorizontalUnit, VerticalUnit);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='systemSetMotionUnit' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
        [Register ("systemSetMotionUnit", "(II)I", "GetSystemSetMotionUnit_IIHandler")]
        public virtual unsafe int SystemSetMotionUnit (int HorizontalUnit, int VerticalUnit)
        {
            try {
                // Two slots for (II)I, HorizontalUnit first and VerticalUnit second. Both are
                // ints, so reversing them would still run.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (HorizontalUnit);
                __args [1] = new JniArgumentValue (VerticalUnit);
                // Returns the Java int unchanged.
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("systemSetMotionUnit.(II)I", this, __args);
                return __rm;
            } finally {
            }
        }

        /// <summary>
        /// Handler cache for textEnterOrQuitColorPrint.
        /// </summary>
        static Delegate cb_textEnterOrQuitColorPrint_I;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in TextEnterOrQuitColorPrint's Register attribute.
        /// </summary>
        static Delegate GetTextEnterOrQuitColorPrint_IHandler ()
        {
            if (cb_textEnterOrQuitColorPrint_I == null)
                cb_textEnterOrQuitColorPrint_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_TextEnterOrQuitColorPrint_I);
            return cb_textEnterOrQuitColorPrint_I;
        }

        /// <summary>
        /// Java-to-managed entry. ColorPrint passes through as an int.
        /// </summary>
        static int n_TextEnterOrQuitColorPrint_I (IntPtr jnienv, IntPtr native__this, int ColorPrint)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            int __ret = __this.TextEnterOrQuitColorPrint (ColorPrint);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='textEnterOrQuitColorPrint' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register ("textEnterOrQuitColorPrint", "(I)I", "GetTextEnterOrQuitColorPrint_IHandler")]
        public virtual unsafe int TextEnterOrQuitColorPrint (int ColorPrint)
        {
            try {
                // One slot for (I)I. ColorPrint is an int flag, not a bool, and is sent as given.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (ColorPrint);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("textEnterOrQuitColorPrint.(I)I", this, __args);
                // Returns the Java int unchanged.
                return __rm;
            } finally {
            }
        }

        /// <summary>
        /// Handler cache for textPrint, which takes raw bytes rather than a string.
        /// </summary>
        static Delegate cb_textPrint_arrayBI;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in TextPrint's Register attribute.
        /// </summary>
        static Delegate GetTextPrint_arrayBIHandler ()
        {
            // Same one-reference, one-int delegate shape as barcodePrintMaxicode, here carrying a
            // byte array.
            if (cb_textPrint_arrayBI == null)
                cb_textPrint_arrayBI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_I) n_TextPrint_arrayBI);
            return cb_textPrint_arrayBI;
        }

        /// <summary>
        /// Java-to-managed entry. The Java byte[] is copied into a managed array, the override
        /// runs, and the bytes are written back to the Java array.
        /// </summary>
        static int n_TextPrint_arrayBI (IntPtr jnienv, IntPtr native__this, IntPtr native_Buffer, int BytesOfBuffer)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The managed Buffer is a copy; the Java array reference remains the caller's.
            var Buffer = (byte[]?) JNIEnv.GetArray (native_Buffer, JniHandleOwnership.DoNotTransfer, typeof (byte));
            int __ret = __this.TextPrint (Buffer, BytesOfBuffer);
            // Copies the managed bytes back so changes made by the override reach the Java array.
            // This is skipped when Buffer is null.
            if (Buffer != null) JNIEnv.CopyArray (Buffer, native_Buffer);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='textPrint' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='int']]"
        [Register ("textPrint", "([BI)I", "GetTextPrint_arrayBIHandler")]
        public virtual unsafe int TextPrint (byte[]? Buffer, int BytesOfBuffer)
        {
            // Creates a Java byte[] holding all of Buffer's bytes. Because the method takes bytes,
            // text must already be encoded by the caller; for example,
            // Encoding.ASCII.GetBytes("AB") gives 2 bytes.
            IntPtr native_Buffer = JNIEnv.NewArray (Buffer);
            try {
                // Two slots for ([BI)I: the byte array and BytesOfBuffer.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_Buffer);
                // BytesOfBuffer is not derived from Buffer.Length. A 10-byte buffer with
                // BytesOfBuffer 4 still copies all 10 bytes into the Java array, and only the Java
                // method decides how many it uses.
                __args [1] = new JniArgumentValue (BytesOfBuffer);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("textPrint.([BI)I", this, __args);
                return __rm;
            } finally {
                if (Buffer != null) {
                    // Copies the Java array back into Buffer after the call, even if it threw, so
                    // any bytes the Java method changed replace the managed ones.
                    JNIEnv.CopyArray (native_Buffer, Buffer);
                    // The Java array is released only inside the null check, together with the
                    // copy-back.
                    JNIEnv.DeleteLocalRef (native_Buffer);
                }
                // Keeps Buffer reachable until the copy-back is done.
                global::System.GC.KeepAlive (Buffer);
            }
        }

        /// <summary>
        /// Handler cache for textSelectCharSetAndCodePage.
        /// </summary>
        static Delegate cb_textSelectCharSetAndCodePage_II;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in TextSelectCharSetAndCodePage's Register attribute.
        /// </summary>
        static Delegate GetTextSelectCharSetAndCodePage_IIHandler ()
        {
            if (cb_textSelectCharSetAndCodePage_II == null)
                cb_textSelectCharSetAndCodePage_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_I) n_TextSelectCharSetAndCodePage_II);
            return cb_textSelectCharSetAndCodePage_II;
        }

        /// <summary>
        /// Java-to-managed entry. CharSet and CodePage pass through unchanged.
        /// </summary>
        static int n_TextSelectCharSetAndCodePage_II (IntPtr jnienv, IntPtr native__this, int CharSet, int CodePage)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            int __ret = __this.TextSelectCharSetAndCodePage (CharSet, CodePage);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='textSelectCharSetAndCodePage' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
        [Register ("textSelectCharSetAndCodePage", "(II)I", "GetTextSelectCharSetAndCodePage_IIHandler")]
        public virtual unsafe int TextSelectCharSetAndCodePage (int CharSet, int CodePage)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                // CharSet is not checked. The fourteen CharacterSet constants fill 0 to 13, but 14
                // or -1 also reaches Java; CodePage has no constants in this class and is sent as
                // given.
                __args [0] = new JniArgumentValue (CharSet);
                __args [1] = new JniArgumentValue (CodePage);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("textSelectCharSetAndCodePage.(II)I", this, __args);
                return __rm;
            } finally {
            }
        }

        /// <summary>
        /// Handler cache for textSelectFont.
        /// </summary>
        static Delegate cb_textSelectFont_II;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in TextSelectFont's Register attribute.
        /// </summary>
        static Delegate GetTextSelectFont_IIHandler ()
        {
            if (cb_textSelectFont_II == null)
                cb_textSelectFont_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_I) n_TextSelectFont_II);
            return cb_textSelectFont_II;
        }

        /// <summary>
        /// Java-to-managed entry. FontType and FontStyle pass through unchanged.
        /// </summary>
        static int n_TextSelectFont_II (IntPtr jnienv, IntPtr native__this, int FontType, int FontStyle)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            int __ret = __this.TextSelectFont (FontType, FontStyle);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='textSelectFont' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
        [Register ("textSelectFont", "(II)I", "GetTextSelectFont_IIHandler")]
        public virtual unsafe int TextSelectFont (int FontType, int FontStyle)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                // FontType is forwarded as any int; the FontType constants run from 0 to 3.
                __args [0] = new JniArgumentValue (FontType);
                // FontStyle is sent as one int. Apart from FontStyleNormal (0), the FontStyle
                // constants are distinct single bits (8, 128, 256, 512, 1024, 2048), so OR-ing
                // them keeps each one recoverable; for example, FontStyleBold | FontStyleReverse =
                // 8 | 1024 = 1032. Whether such a combination is accepted is up to the Java
                // method.
                __args [1] = new JniArgumentValue (FontStyle);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("textSelectFont.(II)I", this, __args);
                // Returns the Java int unchanged.
                return __rm;
            } finally {
            }
        }

        /// <summary>
        /// Handler cache for textSelectFontMagnifyTimes.
        /// </summary>
        static Delegate cb_textSelectFontMagnifyTimes_II;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in TextSelectFontMagnifyTimes's Register attribute.
        /// </summary>
        static Delegate GetTextSelectFontMagnifyTimes_IIHandler ()
        {
            if (cb_textSelectFontMagnifyTimes_II == null)
                cb_textSelectFontMagnifyTimes_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_I) n_TextSelectFontMagnifyTimes_II);
            return cb_textSelectFontMagnifyTimes_II;
        }

        /// <summary>
        /// Java-to-managed entry. Both factors pass to the override unchanged.
        /// </summary>
        static int n_TextSelectFontMagnifyTimes_II (IntPtr jnienv, IntPtr native__this, int HorizontalTimes, int VerticalTimes)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            int __ret = __this.TextSelectFontMagnifyTimes (HorizontalTimes, VerticalTimes);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='textSelectFontMagnifyTimes' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
        [Register ("textSelectFontMagnifyTimes", "(II)I", "GetTextSelectFontMagnifyTimes_IIHandler")]
        public virtual unsafe int TextSelectFontMagnifyTimes (int HorizontalTimes, int VerticalTimes)
        {
            try {
                // Two slots for (II)I, HorizontalTimes then VerticalTimes. A value of 0 is not
                // rejected here.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (HorizontalTimes);
                __args [1] = new JniArgumentValue (VerticalTimes);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("textSelectFontMagnifyTimes.(II)I", this, __args);
                // Returns Java's int unchanged.
                return __rm;
            } finally {
            }
        }

        /// <summary>
        /// Handler cache for textSetCharacterSpace.
        /// </summary>
        static Delegate cb_textSetCharacterSpace_III;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in TextSetCharacterSpace's Register attribute.
        /// </summary>
        static Delegate GetTextSetCharacterSpace_IIIHandler ()
        {
            // Same three-int delegate shape as cashdrawerOpen.
            if (cb_textSetCharacterSpace_III == null)
                cb_textSetCharacterSpace_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIII_I) n_TextSetCharacterSpace_III);
            return cb_textSetCharacterSpace_III;
        }

        /// <summary>
        /// Java-to-managed entry. LeftSpace, RightSpace and Mode go to the override as received.
        /// </summary>
        static int n_TextSetCharacterSpace_III (IntPtr jnienv, IntPtr native__this, int LeftSpace, int RightSpace, int Mode)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            int __ret = __this.TextSetCharacterSpace (LeftSpace, RightSpace, Mode);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='textSetCharacterSpace' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
        [Register ("textSetCharacterSpace", "(III)I", "GetTextSetCharacterSpace_IIIHandler")]
        public virtual unsafe int TextSetCharacterSpace (int LeftSpace, int RightSpace, int Mode)
        {
            try {
                // Three slots for (III)I: LeftSpace, RightSpace, Mode. Swapping the two spaces
                // would still run, so the order must match Java.
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (LeftSpace);
                __args [1] = new JniArgumentValue (RightSpace);
                __args [2] = new JniArgumentValue (Mode);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("textSetCharacterSpace.(III)I", this, __args);
                // Returns the Java int unchanged.
                return __rm;
            } finally {
            }
        }

        /// <summary>
        /// Handler cache for textSetColorPrint.
        /// </summary>
        static Delegate cb_textSetColorPrint_I;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in TextSetColorPrint's Register attribute.
        /// </summary>
        static Delegate GetTextSetColorPrint_IHandler ()
        {
            if (cb_textSetColorPrint_I == null)
                cb_textSetColorPrint_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_TextSetColorPrint_I);
            return cb_textSetColorPrint_I;
        }

        /// <summary>
        /// Java-to-managed entry. Color passes through as an int.
        /// </summary>
        static int n_TextSetColorPrint_I (IntPtr jnienv, IntPtr native__this, int Color)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            int __ret = __this.TextSetColorPrint (Color);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='textSetColorPrint' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register ("textSetColorPrint", "(I)I", "GetTextSetColorPrint_IHandler")]
        public virtual unsafe int TextSetColorPrint (int Color)
        {
            try {
                // One slot for (I)I; Color is sent unchecked.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (Color);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("textSetColorPrint.(I)I", this, __args);
                // Returns Java's int unchanged.
                return __rm;
            } finally {
            }
        }

        /// <summary>
        /// Handler cache for textSetLineHeight.
        /// </summary>
        static Delegate cb_textSetLineHeight_I;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in TextSetLineHeight's Register attribute.
        /// </summary>
        static Delegate GetTextSetLineHeight_IHandler ()
        {
            if (cb_textSetLineHeight_I == null)
                cb_textSetLineHeight_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_TextSetLineHeight_I);
            return cb_textSetLineHeight_I;
        }

        /// <summary>
        /// Java-to-managed entry. Height passes through unchanged.
        /// </summary>
        static int n_TextSetLineHeight_I (IntPtr jnienv, IntPtr native__this, int Height)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            int __ret = __this.TextSetLineHeight (Height);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='textSetLineHeight' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register ("textSetLineHeight", "(I)I", "GetTextSetLineHeight_IHandler")]
        public virtual unsafe int TextSetLineHeight (int Height)
        {
            try {
                // One slot for (I)I. A Height of 0 or less is not rejected here.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (Height);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("textSetLineHeight.(I)I", this, __args);
                // Returns the Java int unchanged.
                return __rm;
            } finally {
            }
        }

        /// <summary>
        /// Handler cache for textStandardModeAlignment.
        /// </summary>
        static Delegate cb_textStandardModeAlignment_I;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in TextStandardModeAlignment's Register attribute.
        /// </summary>
        static Delegate GetTextStandardModeAlignment_IHandler ()
        {
            if (cb_textStandardModeAlignment_I == null)
                cb_textStandardModeAlignment_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_TextStandardModeAlignment_I);
            return cb_textStandardModeAlignment_I;
        }

        /// <summary>
        /// Java-to-managed entry. Alignment passes through unchanged.
        /// </summary>
        static int n_TextStandardModeAlignment_I (IntPtr jnienv, IntPtr native__this, int Alignment)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            int __ret = __this.TextStandardModeAlignment (Alignment);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='textStandardModeAlignment' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register ("textStandardModeAlignment", "(I)I", "GetTextStandardModeAlignment_IHandler")]
        public virtual unsafe int TextStandardModeAlignment (int Alignment)
        {
            try {
                // One slot for (I)I. Alignment is not checked against TextAlignmentLeft (0),
                // TextAlignmentCenter (1) or TextAlignmentRight (2), so 3 also reaches Java.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (Alignment);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("textStandardModeAlignment.(I)I", this, __args);
                // Returns Java's int unchanged.
                return __rm;
            } finally {
            }
        }

        /// <summary>
        /// Handler cache for textStandardModeRotate.
        /// </summary>
        static Delegate cb_textStandardModeRotate_I;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in TextStandardModeRotate's Register attribute.
        /// </summary>
        static Delegate GetTextStandardModeRotate_IHandler ()
        {
            if (cb_textStandardModeRotate_I == null)
                cb_textStandardModeRotate_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_TextStandardModeRotate_I);
            return cb_textStandardModeRotate_I;
        }

        /// <summary>
        /// Java-to-managed entry. Rotate passes through unchanged.
        /// </summary>
        static int n_TextStandardModeRotate_I (IntPtr jnienv, IntPtr native__this, int Rotate)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            int __ret = __this.TextStandardModeRotate (Rotate);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='textStandardModeRotate' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register ("textStandardModeRotate", "(I)I", "GetTextStandardModeRotate_IHandler")]
        public virtual unsafe int TextStandardModeRotate (int Rotate)
        {
            try {
                // One slot for (I)I. The RotatePrint constants cover 0 to 3 (Normal 0, R90 1, 180
                // 2, L90 3), and any other int is sent just the same.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (Rotate);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("textStandardModeRotate.(I)I", this, __args);
                // Returns the Java int unchanged.
                return __rm;
            } finally {
            }
        }

        /// <summary>
        /// Handler cache for textStandardModeUpsideDown.
        /// </summary>
        static Delegate cb_textStandardModeUpsideDown_I;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in TextStandardModeUpsideDown's Register attribute.
        /// </summary>
        static Delegate GetTextStandardModeUpsideDown_IHandler ()
        {
            if (cb_textStandardModeUpsideDown_I == null)
                cb_textStandardModeUpsideDown_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_TextStandardModeUpsideDown_I);
            return cb_textStandardModeUpsideDown_I;
        }

        /// <summary>
        /// Java-to-managed entry. UpsideDown passes through as an int.
        /// </summary>
        static int n_TextStandardModeUpsideDown_I (IntPtr jnienv, IntPtr native__this, int UpsideDown)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            int __ret = __this.TextStandardModeUpsideDown (UpsideDown);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='textStandardModeUpsideDown' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register ("textStandardModeUpsideDown", "(I)I", "GetTextStandardModeUpsideDown_IHandler")]
        public virtual unsafe int TextStandardModeUpsideDown (int UpsideDown)
        {
            try {
                // One slot for (I)I. UpsideDown is an int flag, not a bool, and is forwarded as
                // given.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (UpsideDown);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("textStandardModeUpsideDown.(I)I", this, __args);
                // Returns Java's int unchanged.
                return __rm;
            } finally {
            }
        }

        /// <summary>
        /// Handler cache for textUserDefinedCharacterCancel.
        /// </summary>
        static Delegate cb_textUserDefinedCharacterCancel_I;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in TextUserDefinedCharacterCancel's Register attribute.
        /// </summary>
        static Delegate GetTextUserDefinedCharacterCancel_IHandler ()
        {
            if (cb_textUserDefinedCharacterCancel_I == null)
                cb_textUserDefinedCharacterCancel_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_TextUserDefinedCharacterCancel_I);
            return cb_textUserDefinedCharacterCancel_I;
        }

        /// <summary>
        /// Java-to-managed entry. CharCode passes to the override unchanged.
        /// </summary>
        static int n_TextUserDefinedCharacterCancel_I (IntPtr jnienv, IntPtr native__this, int CharCode)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            int __ret = __this.TextUserDefinedCharacterCancel (CharCode);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='textUserDefinedCharacterCancel' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register ("textUserDefinedCharacterCancel", "(I)I", "GetTextUserDefinedCharacterCancel_IHandler")]
        public virtual unsafe int TextUserDefinedCharacterCancel (int CharCode)
        {
            try {
                // One slot for (I)I. CharCode is not checked against the StartingCode to
                // EndingCode range given to TextUserDefinedCharacterDefine.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (CharCode);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("textUserDefinedCharacterCancel.(I)I", this, __args);
                // Returns the Java int unchanged.
                return __rm;
            } finally {
            }
        }

        /// <summary>
        /// Handler cache for textUserDefinedCharacterDefine, the second method here that takes a
        /// Bitmap array.
        /// </summary>
        static Delegate cb_textUserDefinedCharacterDefine_IIIIarrayLandroid_graphics_Bitmap_;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in TextUserDefinedCharacterDefine's Register attribute.
        /// </summary>
        static Delegate GetTextUserDefinedCharacterDefine_IIIIarrayLandroid_graphics_Bitmap_Handler ()
        {
            // Delegate type: two handles, four ints and an array handle last, returning int.
            if (cb_textUserDefinedCharacterDefine_IIIIarrayLandroid_graphics_Bitmap_ == null)
                cb_textUserDefinedCharacterDefine_IIIIarrayLandroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIIIL_I) n_TextUserDefinedCharacterDefine_IIIIarrayLandroid_graphics_Bitmap_);
            return cb_textUserDefinedCharacterDefine_IIIIarrayLandroid_graphics_Bitmap_;
        }

        /// <summary>
        /// Java-to-managed entry. The Bitmap[] is read into a managed array, the override runs, and
        /// the elements are written back to the Java array.
        /// </summary>
        static int n_TextUserDefinedCharacterDefine_IIIIarrayLandroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, int BytesOfHeight, int DotsOfWidth, int StartingCode, int EndingCode, IntPtr native_image)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // GetArray wraps each Java Bitmap without taking ownership of the array reference.
            var image = (global::Android.Graphics.Bitmap[]?) JNIEnv.GetArray (native_image, JniHandleOwnership.DoNotTransfer, typeof (global::Android.Graphics.Bitmap));
            int __ret = __this.TextUserDefinedCharacterDefine (BytesOfHeight, DotsOfWidth, StartingCode, EndingCode, image);
            // Copies the managed elements back to Java. This is skipped when the managed array is
            // null.
            if (image != null) JNIEnv.CopyArray (image, native_image);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='textUserDefinedCharacterDefine' and count(parameter)=5 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='android.graphics.Bitmap[]']]"
        [Register ("textUserDefinedCharacterDefine", "(IIII[Landroid/graphics/Bitmap;)I", "GetTextUserDefinedCharacterDefine_IIIIarrayLandroid_graphics_Bitmap_Handler")]
        public virtual unsafe int TextUserDefinedCharacterDefine (int BytesOfHeight, int DotsOfWidth, int StartingCode, int EndingCode, global::Android.Graphics.Bitmap?[]? image)
        {
            // Builds a Java Bitmap[] from image's elements before the try, so the finally can copy
            // it back and release it.
            IntPtr native_image = JNIEnv.NewArray (image);
            try {
                // Five slots for (IIII[Landroid/graphics/Bitmap;)I: four ints, then the array.
                // Here the array comes last, unlike in imageDownloadToPrinterFlash.
                JniArgumentValue* __args = stackalloc JniArgumentValue [5];
                __args [0] = new JniArgumentValue (BytesOfHeight);
                __args [1] = new JniArgumentValue (DotsOfWidth);
                // StartingCode and EndingCode are not compared with the array length. 65 to 67
                // spans three codes, yet a one-element or five-element array is sent just the
                // same.
                __args [2] = new JniArgumentValue (StartingCode);
                __args [3] = new JniArgumentValue (EndingCode);
                __args [4] = new JniArgumentValue (native_image);
                // Calls Java and returns its int unchanged.
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("textUserDefinedCharacterDefine.(IIII[Landroid/graphics/Bitmap;)I", this, __args);
                return __rm;
            } finally {
                if (image != null) {
                    // Writes the Java array's elements back into image, even if the call threw.
                    JNIEnv.CopyArray (native_image, image);
                    // The Java array is released only inside the null check, together with the
                    // copy-back.
                    JNIEnv.DeleteLocalRef (native_image);
                }
                // Keeps image reachable until the copy-back has finished.
                global::System.GC.KeepAlive (image);
            }
        }

        /// <summary>
        /// Handler cache for textUserDefinedCharacterEnable.
        /// </summary>
        static Delegate cb_textUserDefinedCharacterEnable_I;
#pragma warning disable 0169
        /// <summary>
        /// Connector getter named in TextUserDefinedCharacterEnable's Register attribute.
        /// </summary>
        static Delegate GetTextUserDefinedCharacterEnable_IHandler ()
        {
            if (cb_textUserDefinedCharacterEnable_I == null)
                cb_textUserDefinedCharacterEnable_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_TextUserDefinedCharacterEnable_I);
            return cb_textUserDefinedCharacterEnable_I;
        }

        /// <summary>
        /// Java-to-managed entry. Enable passes through as an int.
        /// </summary>
        static int n_TextUserDefinedCharacterEnable_I (IntPtr jnienv, IntPtr native__this, int Enable)
        {
            global::POSSDK.POSSDK __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            int __ret = __this.TextUserDefinedCharacterEnable (Enable);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSSDK']/method[@name='textUserDefinedCharacterEnable' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register ("textUserDefinedCharacterEnable", "(I)I", "GetTextUserDefinedCharacterEnable_IHandler")]
        public virtual unsafe int TextUserDefinedCharacterEnable (int Enable)
        {
            try {
                // One slot for (I)I. Enable is an int flag and is forwarded as given; this class
                // keeps no managed state linking it to the Define and Cancel calls.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (Enable);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("textUserDefinedCharacterEnable.(I)I", this, __args);
                // Returns the Java int unchanged.
                return __rm;
            } finally {
            }
        }

    }
}
