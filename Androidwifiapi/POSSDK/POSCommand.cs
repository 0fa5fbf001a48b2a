/*
 * Wraps a Java printer-command class over JNI. The int constants mirror the Java fields. Each Java
 * method gets a managed virtual that packs its arguments into JNI values, invokes the method by
 * name and descriptor through the static _members cache, and returns the Java result unchanged.
 * Strings and arrays are copied into new Java objects for the call, arrays are copied back
 * afterwards, and GC.KeepAlive holds managed peers until the call ends. Each method also has a
 * cached delegate and a static n_ callback that route Java calls into a managed override.
 * Instances come from the public constructor, or from the protected handle constructor for Java
 * objects that already exist.
 */
using System;
using System.Text;
using Android.Runtime;
using Android.Util;
using Java.Interop;
using Java.IO;
using Java.Lang;
using Android.Content;
using Android.Graphics;
namespace POSSDK
{
	// Metadata.xml XPath class reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']"
	[global::Android.Runtime.Register ("POSSDK/POSCommand", DoNotGenerateAcw=true)]
	public class POSCommand : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_BARCODE_GS1DATABAR_SET_PARAM']"
		[Register ("ERR_BARCODE_GS1DATABAR_SET_PARAM")]
		public const int ErrBarcodeGs1databarSetParam = (int) 1051;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_BARCODE_PDF417_SELECT_CORRECTION_GRADE']"
		[Register ("ERR_BARCODE_PDF417_SELECT_CORRECTION_GRADE")]
		public const int ErrBarcodePdf417SelectCorrectionGrade = (int) 1049;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_BARCODE_PDF417_SET_SIZE']"
		[Register ("ERR_BARCODE_PDF417_SET_SIZE")]
		public const int ErrBarcodePdf417SetSize = (int) 1050;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_BARCODE_PRINT_1D']"
		[Register ("ERR_BARCODE_PRINT_1D")]
		public const int ErrBarcodePrint1d = (int) 1042;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_BARCODE_PRINT_2D']"
		[Register ("ERR_BARCODE_PRINT_2D")]
		public const int ErrBarcodePrint2d = (int) 1043;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_BARCODE_QR_SET_PARAM']"
		[Register ("ERR_BARCODE_QR_SET_PARAM")]
		public const int ErrBarcodeQrSetParam = (int) 1048;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_BARCODE_SELECT_BARCODE_HEIGHT']"
		[Register ("ERR_BARCODE_SELECT_BARCODE_HEIGHT")]
		public const int ErrBarcodeSelectBarcodeHeight = (int) 1045;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_BARCODE_SELECT_HRI_FONT_POSITION']"
		[Register ("ERR_BARCODE_SELECT_HRI_FONT_POSITION")]
		public const int ErrBarcodeSelectHriFontPosition = (int) 1047;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_BARCODE_SELECT_HRI_FONT_TYPE']"
		[Register ("ERR_BARCODE_SELECT_HRI_FONT_TYPE")]
		public const int ErrBarcodeSelectHriFontType = (int) 1046;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_BARCODE_SELECT_MODULE_WIDTH']"
		[Register ("ERR_BARCODE_SELECT_MODULE_WIDTH")]
		public const int ErrBarcodeSelectModuleWidth = (int) 1044;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_CASH_DRAWER_OPEN']"
		[Register ("ERR_CASH_DRAWER_OPEN")]
		public const int ErrCashDrawerOpen = (int) 1009;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_COMMUNICATE']"
		[Register ("ERR_COMMUNICATE")]
		public const int ErrCommunicate = (int) 1052;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_IMAGE_DOWNLOAD_AND_PRINT']"
		[Register ("ERR_IMAGE_DOWNLOAD_AND_PRINT")]
		public const int ErrImageDownloadAndPrint = (int) 1028;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_IMAGE_DOWNLOAD_FLASH']"
		[Register ("ERR_IMAGE_DOWNLOAD_FLASH")]
		public const int ErrImageDownloadFlash = (int) 1031;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_IMAGE_DOWNLOAD_RAM']"
		[Register ("ERR_IMAGE_DOWNLOAD_RAM")]
		public const int ErrImageDownloadRam = (int) 1029;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_IMAGE_FLASH_PRINT']"
		[Register ("ERR_IMAGE_FLASH_PRINT")]
		public const int ErrImageFlashPrint = (int) 1032;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_IMAGE_RAM_PRINT']"
		[Register ("ERR_IMAGE_RAM_PRINT")]
		public const int ErrImageRamPrint = (int) 1030;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_IMAGE_STANDARD_MODE_RASTER_PRINT']"
		[Register ("ERR_IMAGE_STANDARD_MODE_RASTER_PRINT")]
		public const int ErrImageStandardModeRasterPrint = (int) 1033;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_PAGE_MODE_CLEAR_BUFFER']"
		[Register ("ERR_PAGE_MODE_CLEAR_BUFFER")]
		public const int ErrPageModeClearBuffer = (int) 1041;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_PAGE_MODE_PRINT']"
		[Register ("ERR_PAGE_MODE_PRINT")]
		public const int ErrPageModePrint = (int) 1040;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_PAGE_MODE_SET_PRINT_AREA']"
		[Register ("ERR_PAGE_MODE_SET_PRINT_AREA")]
		public const int ErrPageModeSetPrintArea = (int) 1038;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_PAGE_MODE_SET_PRINT_DIRECTION']"
		[Register ("ERR_PAGE_MODE_SET_PRINT_DIRECTION")]
		public const int ErrPageModeSetPrintDirection = (int) 1039;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_PAGE_MODE_SET_VERTICAL_STARTING_POSITION']"
		[Register ("ERR_PAGE_MODE_SET_VERTICAL_STARTING_POSITION")]
		public const int ErrPageModeSetVerticalStartingPosition = (int) 1037;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_PARAM']"
		[Register ("ERR_PARAM")]
		public const int ErrParam = (int) 1002;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_PROCESSING']"
		[Register ("ERR_PROCESSING")]
		public const int ErrProcessing = (int) 1001;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_STANDARD_MODE_SET_HORIZONTAL_STARTING_POSITION']"
		[Register ("ERR_STANDARD_MODE_SET_HORIZONTAL_STARTING_POSITION")]
		public const int ErrStandardModeSetHorizontalStartingPosition = (int) 1036;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_STANDARD_MODE_SET_LEFT_MARGIN']"
		[Register ("ERR_STANDARD_MODE_SET_LEFT_MARGIN")]
		public const int ErrStandardModeSetLeftMargin = (int) 1035;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_STANDARD_MODE_SET_PRINTAREA_WIDTH']"
		[Register ("ERR_STANDARD_MODE_SET_PRINTAREA_WIDTH")]
		public const int ErrStandardModeSetPrintareaWidth = (int) 1034;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_SYSTEM_CUT_PAPER']"
		[Register ("ERR_SYSTEM_CUT_PAPER")]
		public const int ErrSystemCutPaper = (int) 1008;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_SYSTEM_FEED_LINE']"
		[Register ("ERR_SYSTEM_FEED_LINE")]
		public const int ErrSystemFeedLine = (int) 1007;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_SYSTEM_QUERY_STATUS']"
		[Register ("ERR_SYSTEM_QUERY_STATUS")]
		public const int ErrSystemQueryStatus = (int) 1006;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_SYSTEM_SELECT_PAPER_TYPE']"
		[Register ("ERR_SYSTEM_SELECT_PAPER_TYPE")]
		public const int ErrSystemSelectPaperType = (int) 1004;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_SYSTEM_SELECT_PRINT_MODE']"
		[Register ("ERR_SYSTEM_SELECT_PRINT_MODE")]
		public const int ErrSystemSelectPrintMode = (int) 1003;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_SYSTEM_SET_MOTION_UNIT']"
		[Register ("ERR_SYSTEM_SET_MOTION_UNIT")]
		public const int ErrSystemSetMotionUnit = (int) 1005;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_TEXT_ENTER_QUIT_COLOR_PRINT']"
		[Register ("ERR_TEXT_ENTER_QUIT_COLOR_PRINT")]
		public const int ErrTextEnterQuitColorPrint = (int) 1023;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_TEXT_FONT_USER_DEFINED']"
		[Register ("ERR_TEXT_FONT_USER_DEFINED")]
		public const int ErrTextFontUserDefined = (int) 1026;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_TEXT_FONT_USER_DEFINED_CANCEL']"
		[Register ("ERR_TEXT_FONT_USER_DEFINED_CANCEL")]
		public const int ErrTextFontUserDefinedCancel = (int) 1027;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_TEXT_FONT_USER_DEFINED_ENABLE']"
		[Register ("ERR_TEXT_FONT_USER_DEFINED_ENABLE")]
		public const int ErrTextFontUserDefinedEnable = (int) 1025;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_TEXT_SELECT_CHAR_SET']"
		[Register ("ERR_TEXT_SELECT_CHAR_SET")]
		public const int ErrTextSelectCharSet = (int) 1010;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_TEXT_SELECT_CODE_PAGE']"
		[Register ("ERR_TEXT_SELECT_CODE_PAGE")]
		public const int ErrTextSelectCodePage = (int) 1011;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_TEXT_SELECT_FONT_TYPE']"
		[Register ("ERR_TEXT_SELECT_FONT_TYPE")]
		public const int ErrTextSelectFontType = (int) 1015;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_TEXT_SELECT_MAGNIFY_TIMES']"
		[Register ("ERR_TEXT_SELECT_MAGNIFY_TIMES")]
		public const int ErrTextSelectMagnifyTimes = (int) 1021;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_TEXT_SET_CHARACTER_SPACE']"
		[Register ("ERR_TEXT_SET_CHARACTER_SPACE")]
		public const int ErrTextSetCharacterSpace = (int) 1013;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_TEXT_SET_COLOR_PRINT']"
		[Register ("ERR_TEXT_SET_COLOR_PRINT")]
		public const int ErrTextSetColorPrint = (int) 1024;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_TEXT_SET_FONT_STYLE_BOLD']"
		[Register ("ERR_TEXT_SET_FONT_STYLE_BOLD")]
		public const int ErrTextSetFontStyleBold = (int) 1018;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_TEXT_SET_FONT_STYLE_REVERSE']"
		[Register ("ERR_TEXT_SET_FONT_STYLE_REVERSE")]
		public const int ErrTextSetFontStyleReverse = (int) 1016;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_TEXT_SET_FONT_STYLE_SMOOTH']"
		[Register ("ERR_TEXT_SET_FONT_STYLE_SMOOTH")]
		public const int ErrTextSetFontStyleSmooth = (int) 1017;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_TEXT_SET_FONT_STYLE_UNDERLINE']"
		[Register ("ERR_TEXT_SET_FONT_STYLE_UNDERLINE")]
		public const int ErrTextSetFontStyleUnderline = (int) 1019;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_TEXT_SET_LINE_HEIGHT']"
		[Register ("ERR_TEXT_SET_LINE_HEIGHT")]
		public const int ErrTextSetLineHeight = (int) 1012;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_TEXT_STANDARD_MODE_ALIGNMENT']"
		[Register ("ERR_TEXT_STANDARD_MODE_ALIGNMENT")]
		public const int ErrTextStandardModeAlignment = (int) 1014;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_TEXT_STANDARD_MODE_ROTATE']"
		[Register ("ERR_TEXT_STANDARD_MODE_ROTATE")]
		public const int ErrTextStandardModeRotate = (int) 1022;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='ERR_TEXT_STANDARD_MODE_UPSIDEDOWN']"
		[Register ("ERR_TEXT_STANDARD_MODE_UPSIDEDOWN")]
		public const int ErrTextStandardModeUpsidedown = (int) 1020;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='FIRSTPORT']"
		[Register ("FIRSTPORT")]
		public const int Firstport = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='NO_RECODE_LOG']"
		[Register ("NO_RECODE_LOG")]
		public const int NoRecodeLog = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='POS_SUCCESS']"
		[Register ("POS_SUCCESS")]
		public const int PosSuccess = (int) 1000;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='RECORD_LOG']"
		[Register ("RECORD_LOG")]
		public const int RecordLog = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='SECONDPORT']"
		[Register ("SECONDPORT")]
		public const int Secondport = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/field[@name='WRITETIMEOUT']"
		[Register ("WRITETIMEOUT")]
		public const int Writetimeout = (int) 90000;

		/// <summary>
		/// Holds the JNI lookups for the Java class named POSSDK/POSCommand. Every method below
		/// passes a name-plus-descriptor key to its InstanceMethods, which resolves the Java method
		/// ID on first use and reuses it after that. The constructor also uses it to create Java
		/// instances. The field is static, so all instances share one cache, and the class name
		/// here must match the Java class exactly or every lookup fails.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("POSSDK/POSCommand", typeof (POSCommand));

		/// <summary>
		/// Raw JNI reference to the Java class, read from the shared member cache rather than
		/// looked up again. Being internal, it is visible only inside this assembly. It is the same
		/// handle that ThresholdClass returns.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The debugger and editor attributes hide this plumbing from IntelliSense and watch
		/// windows; they do not change behavior at run time.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Gives the base Java.Lang.Object this class's own member cache, so peer-level
			// operations on an instance resolve against POSSDK/POSCommand rather than against a
			// base class's cache.
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the runtime which Java class and which managed
		/// type this wrapper stands for. When an object's runtime type is a managed subclass rather
		/// than this exact type, calls are dispatched so that a base call from an override reaches
		/// this Java class's implementation.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Returns the same class handle as class_ref, taken from the shared cache.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// ManagedPeerType is typeof(POSCommand), as passed to XAPeerMembers above. A subclass
			// instance therefore compares unequal to it.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists, for example one returned
		/// from Java or passed into a callback. No Java constructor runs. The transfer argument
		/// says whether the wrapper takes over the given JNI reference (TransferLocalRef) or leaves
		/// it with its current owner (DoNotTransfer).
		/// </summary>
		protected POSCommand (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='LogTrace' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register ("LogTrace", "(Landroid/content/Context;ILjava/lang/String;)I", "GetLogTrace_Landroid_content_Context_ILjava_lang_String_Handler")]
		public virtual unsafe int LogTrace (global::Android.Content.Context contexts, int IsRecord, string FileName)
		{
			const string __id = "LogTrace.(Landroid/content/Context;ILjava/lang/String;)I";
			// The managed string is copied into a new Java string held by a local reference. The
			// finally block deletes that reference, so it does not outlive the call even if the
			// invocation throws.
			IntPtr native_FileName = JNIEnv.NewString (FileName);
			try {
				// The argument block is stack memory, one JniArgumentValue per Java parameter in
				// declaration order. Its size, 3 here, must equal the number of parameters in the
				// descriptor, because JNI reads exactly that many slots.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null Context becomes a JNI null reference. Otherwise the wrapper's existing
				// handle is passed as is, so no new reference needs releasing.
				__args [0] = new JniArgumentValue ((contexts == null) ? IntPtr.Zero : ((global::Java.Lang.Object) contexts).Handle);
				__args [1] = new JniArgumentValue (IsRecord);
				__args [2] = new JniArgumentValue (native_FileName);
				// For an object whose type is exactly POSCommand this is an ordinary virtual Java
				// call. For a managed subclass it is made non-virtually against POSSDK/POSCommand,
				// so a base.LogTrace call inside an override runs the Java implementation instead
				// of bouncing back into the override forever.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// Releases the Java string created above, on both the normal and the exception
				// path.
				JNIEnv.DeleteLocalRef (native_FileName);
				// Keeps the Context wrapper reachable until the call has finished. Only its raw
				// handle sits in __args, and without this the collector could finalize the wrapper
				// and drop that handle while Java still reads it.
				GC.KeepAlive (contexts);
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed direction of LogTrace, built once by the handler below
		/// and reused for every later registration.
		/// </summary>
		static Delegate cb_LogTrace_Landroid_content_Context_ILjava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute. The runtime calls it when a managed subclass
		/// overrides LogTrace, so that the Java side of that subclass can bind its native method to
		/// n_LogTrace. Warning 0169 is silenced because these members are reached by name, not by
		/// direct calls.
		/// </summary>
		static Delegate GetLogTrace_Landroid_content_Context_ILjava_lang_String_Handler ()
		{
			// JNINativeWrapper.CreateDelegate wraps the static method so that a managed exception
			// thrown inside it is reported to Java as a Java exception instead of unwinding across
			// the native boundary.
			if (cb_LogTrace_Landroid_content_Context_ILjava_lang_String_ == null)
				cb_LogTrace_Landroid_content_Context_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_I) n_LogTrace_Landroid_content_Context_ILjava_lang_String_);
			return cb_LogTrace_Landroid_content_Context_ILjava_lang_String_;
		}

		/// <summary>
		/// Entry point for calls coming from Java. jnienv is the JNI environment of the calling
		/// thread and native__this is the Java object. The remaining parameters follow the
		/// descriptor in order: Context handle, int, String handle.
		/// </summary>
		static int n_LogTrace_Landroid_content_Context_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_contexts, int IsRecord, IntPtr native_FileName)
		{
			// GetObject with DoNotTransfer finds, or creates, the managed peer for the Java object
			// without taking ownership of a reference that the JVM still owns for this call.
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context contexts = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_contexts, JniHandleOwnership.DoNotTransfer)!;
			// The Java string is copied into a new managed string. The null-forgiving operator
			// affects only compiler analysis, so a null Java string still arrives here as null.
			string FileName = JNIEnv.GetString (native_FileName, JniHandleOwnership.DoNotTransfer)!;
			// Calls through the managed virtual, so a subclass override runs. If that override
			// calls base.LogTrace, the non-virtual path in the method above sends it on to Java.
			int __ret = __this.LogTrace (contexts, IsRecord, FileName);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='ReadBuffer' and count(parameter)=4 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("ReadBuffer", "([BIII)I", "GetReadBuffer_arrayBIIIHandler")]
		public virtual unsafe int ReadBuffer (byte[] ReadBuffer, int OffsetSize, int nBytesToRead, int ReadTimeOut)
		{
			const string __id = "ReadBuffer.([BIII)I";
			// NewArray allocates a Java byte[] of the same length and copies the managed contents
			// into it. The Java method works on that copy, never on the caller's array directly.
			IntPtr native_ReadBuffer = JNIEnv.NewArray (ReadBuffer);
			try {
				// Four slots, matching the four parameters in the descriptor.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_ReadBuffer);
				__args [1] = new JniArgumentValue (OffsetSize);
				__args [2] = new JniArgumentValue (nBytesToRead);
				// The timeout is passed through unchanged; nothing here applies a default, a limit
				// or a unit conversion.
				__args [3] = new JniArgumentValue (ReadTimeOut);
				// The int result is returned as the Java method produced it. Nothing here maps it
				// onto the error constants declared above.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// Only a non-null array produced a Java array, so only then is there anything to
				// copy back or delete.
				if (ReadBuffer != null) {
					// Copies the whole Java array back into the caller's array; this is how read
					// bytes reach the caller. If the Java side fills positions 0 to 3 of an 8-byte
					// array, those four bytes appear in ReadBuffer and positions 4 to 7 keep the
					// values they had before the call.
					JNIEnv.CopyArray (native_ReadBuffer, ReadBuffer);
					// The local reference is released only after the copy-back, since the copy
					// reads from it.
					JNIEnv.DeleteLocalRef (native_ReadBuffer);
				}
				// Keeps the managed array reachable until the copy-back and cleanup are complete.
				GC.KeepAlive (ReadBuffer);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls into an override of the four-argument ReadBuffer.
		/// </summary>
		static Delegate cb_ReadBuffer_arrayBIII;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the four-argument overload. Its name differs from the five-argument one,
		/// so each overload registers its own callback.
		/// </summary>
		static Delegate GetReadBuffer_arrayBIIIHandler ()
		{
			// Created on first request only; later requests return the same delegate.
			if (cb_ReadBuffer_arrayBIII == null)
				cb_ReadBuffer_arrayBIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIII_I) n_ReadBuffer_arrayBIII);
			return cb_ReadBuffer_arrayBIII;
		}

		/// <summary>
		/// Callback for Java calls into an overriding ReadBuffer. The Java byte[] arrives as a
		/// handle and the three ints arrive as plain values.
		/// </summary>
		static int n_ReadBuffer_arrayBIII (IntPtr jnienv, IntPtr native__this, IntPtr native_ReadBuffer, int OffsetSize, int nBytesToRead, int ReadTimeOut)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetArray makes a managed copy of the Java array; the override writes into that copy,
			// not into Java memory.
			byte[] ReadBuffer = (byte[]) JNIEnv.GetArray (native_ReadBuffer, JniHandleOwnership.DoNotTransfer, typeof (byte));
			int __ret = __this.ReadBuffer (ReadBuffer, OffsetSize, nBytesToRead, ReadTimeOut);
			// Writes the managed copy back into the Java array, so the Java caller sees what the
			// override stored. Without this step the data would be lost.
			if (ReadBuffer != null)
				JNIEnv.CopyArray (ReadBuffer, native_ReadBuffer);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='ReadBuffer' and count(parameter)=5 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
		[Register ("ReadBuffer", "([BIIII)I", "GetReadBuffer_arrayBIIIIHandler")]
		public virtual unsafe int ReadBuffer (byte[] ReadBuffer, int OffsetSize, int nBytesToRead, int ReadTimeOut, int PortNum)
		{
			const string __id = "ReadBuffer.([BIIII)I";
			// As in the shorter overload, the caller's bytes are copied into a new Java array
			// before the call.
			IntPtr native_ReadBuffer = JNIEnv.NewArray (ReadBuffer);
			try {
				// Five slots this time; a mismatch with the descriptor's five parameters would
				// make JNI read garbage.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_ReadBuffer);
				__args [1] = new JniArgumentValue (OffsetSize);
				__args [2] = new JniArgumentValue (nBytesToRead);
				__args [3] = new JniArgumentValue (ReadTimeOut);
				// PortNum goes last, matching its position in the Java signature.
				__args [4] = new JniArgumentValue (PortNum);
				// Virtual or non-virtual dispatch is chosen the same way as in LogTrace.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				if (ReadBuffer != null) {
					// Copies the Java array's contents back into the caller's buffer, as the
					// four-argument overload does.
					JNIEnv.CopyArray (native_ReadBuffer, ReadBuffer);
					JNIEnv.DeleteLocalRef (native_ReadBuffer);
				}
				// Keeps the buffer alive through the copy-back.
				GC.KeepAlive (ReadBuffer);
			}
		}

		/// <summary>
		/// Delegate cache for the five-argument ReadBuffer callback.
		/// </summary>
		static Delegate cb_ReadBuffer_arrayBIIII;
#pragma warning disable 0169
		/// <summary>
		/// Connector matched by name from this overload's Register attribute.
		/// </summary>
		static Delegate GetReadBuffer_arrayBIIIIHandler ()
		{
			if (cb_ReadBuffer_arrayBIIII == null)
				cb_ReadBuffer_arrayBIIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIIII_I) n_ReadBuffer_arrayBIIII);
			return cb_ReadBuffer_arrayBIIII;
		}

		/// <summary>
		/// Java-to-managed callback carrying the same five arguments, with PortNum included.
		/// </summary>
		static int n_ReadBuffer_arrayBIIII (IntPtr jnienv, IntPtr native__this, IntPtr native_ReadBuffer, int OffsetSize, int nBytesToRead, int ReadTimeOut, int PortNum)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Managed copy of the Java array, which is handed to the override.
			byte[] ReadBuffer = (byte[]) JNIEnv.GetArray (native_ReadBuffer, JniHandleOwnership.DoNotTransfer, typeof (byte));
			int __ret = __this.ReadBuffer (ReadBuffer, OffsetSize, nBytesToRead, ReadTimeOut, PortNum);
			// Pushes the override's writes back into the Java array before returning to Java.
			if (ReadBuffer != null)
				JNIEnv.CopyArray (ReadBuffer, native_ReadBuffer);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath field reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='WriteBuffer' and count(parameter)=4 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("WriteBuffer", "([BIII)I", "GetWriteBuffer_arrayBIIIHandler")]
		public virtual unsafe int WriteBuffer (byte[] WriteBuffer, int OffsetSize, int nBytesToWrite, int WriteTimeOut)
		{
			// ([BIII)I: the same shape as the four-argument ReadBuffer, but keyed to the Java
			// method WriteBuffer.
			const string __id = "WriteBuffer.([BIII)I";
			// The caller's bytes are copied into a new Java byte[]. OffsetSize and nBytesToWrite
			// are passed beside it without any check against the array length.
			IntPtr native_WriteBuffer = JNIEnv.NewArray (WriteBuffer);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_WriteBuffer);
				__args [1] = new JniArgumentValue (OffsetSize);
				__args [2] = new JniArgumentValue (nBytesToWrite);
				__args [3] = new JniArgumentValue (WriteTimeOut);
				// The result comes back unchanged; any meaning given to it is defined on the Java
				// side.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// The copy-back happens here too, exactly as in the read methods.
				if (WriteBuffer != null) {
					// Any change the Java side makes to the array appears in the caller's array
					// after the call, so a caller that reuses the buffer sees the Java array's
					// final contents.
					JNIEnv.CopyArray (native_WriteBuffer, WriteBuffer);
					JNIEnv.DeleteLocalRef (native_WriteBuffer);
				}
				// Keeps the managed buffer alive until cleanup finishes.
				GC.KeepAlive (WriteBuffer);
			}
		}

		/// <summary>
		/// Delegate cache for Java calls into an overriding WriteBuffer.
		/// </summary>
		static Delegate cb_WriteBuffer_arrayBIII;
#pragma warning disable 0169
		/// <summary>
		/// Connector registered through WriteBuffer's Register attribute.
		/// </summary>
		static Delegate GetWriteBuffer_arrayBIIIHandler ()
		{
			if (cb_WriteBuffer_arrayBIII == null)
				cb_WriteBuffer_arrayBIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIII_I) n_WriteBuffer_arrayBIII);
			return cb_WriteBuffer_arrayBIII;
		}

		/// <summary>
		/// Callback for Java calls into an override of WriteBuffer.
		/// </summary>
		static int n_WriteBuffer_arrayBIII (IntPtr jnienv, IntPtr native__this, IntPtr native_WriteBuffer, int OffsetSize, int nBytesToWrite, int WriteTimeOut)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The override receives a managed copy of the Java array.
			byte[] WriteBuffer = (byte[]) JNIEnv.GetArray (native_WriteBuffer, JniHandleOwnership.DoNotTransfer, typeof (byte));
			int __ret = __this.WriteBuffer (WriteBuffer, OffsetSize, nBytesToWrite, WriteTimeOut);
			// Mirrors the override's changes back into the Java array, keeping the two views in
			// step.
			if (WriteBuffer != null)
				JNIEnv.CopyArray (WriteBuffer, native_WriteBuffer);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_barcodePrint1Dimension' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("_barcodePrint1Dimension", "(II)I", "Get_barcodePrint1Dimension_IIHandler")]
		public virtual unsafe int _barcodePrint1Dimension (int BarcodeType, int DataLength)
		{
			// (II)I: two ints in, BarcodeType then DataLength, and one int out.
			const string __id = "_barcodePrint1Dimension.(II)I";
			// All arguments are primitives, so there is no JNI reference to release and the
			// finally block stays empty.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (BarcodeType);
				__args [1] = new JniArgumentValue (DataLength);
				// Returns the Java int directly.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the _barcodePrint1Dimension callback.
		/// </summary>
		static Delegate cb__barcodePrint1Dimension_II;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _barcodePrint1Dimension.
		/// </summary>
		static Delegate Get_barcodePrint1Dimension_IIHandler ()
		{
			if (cb__barcodePrint1Dimension_II == null)
				cb__barcodePrint1Dimension_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_I) n__barcodePrint1Dimension_II);
			return cb__barcodePrint1Dimension_II;
		}

		/// <summary>
		/// Ints cross JNI by value, so the callback passes them straight to the managed method
		/// without any conversion.
		/// </summary>
		static int n__barcodePrint1Dimension_II (IntPtr jnienv, IntPtr native__this, int BarcodeType, int DataLength)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The override's int result is returned to Java as the native method's value.
			return __this._barcodePrint1Dimension (BarcodeType, DataLength);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_barcodePrint2Dimension' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("_barcodePrint2Dimension", "(II)I", "Get_barcodePrint2Dimension_IIHandler")]
		public virtual unsafe int _barcodePrint2Dimension (int BarcodeType, int DataLength)
		{
			const string __id = "_barcodePrint2Dimension.(II)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (BarcodeType);
				__args [1] = new JniArgumentValue (DataLength);
				// Both ints are forwarded in the same order as in the 1D form.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for overrides of _barcodePrint2Dimension.
		/// </summary>
		static Delegate cb__barcodePrint2Dimension_II;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in _barcodePrint2Dimension's Register attribute.
		/// </summary>
		static Delegate Get_barcodePrint2Dimension_IIHandler ()
		{
			if (cb__barcodePrint2Dimension_II == null)
				cb__barcodePrint2Dimension_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_I) n__barcodePrint2Dimension_II);
			return cb__barcodePrint2Dimension_II;
		}

		/// <summary>
		/// Receives the two ints from Java and forwards them to the managed method.
		/// </summary>
		static int n__barcodePrint2Dimension_II (IntPtr jnienv, IntPtr native__this, int BarcodeType, int DataLength)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._barcodePrint2Dimension (BarcodeType, DataLength);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_barcodePrintGS1DataBar1Dimension' and count(parameter)=8 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='int'] and parameter[7][@type='int'] and parameter[8][@type='int']]"
		[Register ("_barcodePrintGS1DataBar1Dimension", "(IIIIIIII)I", "Get_barcodePrintGS1DataBar1Dimension_IIIIIIIIHandler")]
		public virtual unsafe int _barcodePrintGS1DataBar1Dimension (int BarcodeType, int BasicElementWidth, int BarcodeHeight, int BasicElementHeight, int SeparatorHeight, int SegmentHeight, int HRI, int AI)
		{
			// (IIIIIIII)I: eight ints in, one int out. This is the longest descriptor in the
			// class, so slot order matters most here.
			const string __id = "_barcodePrintGS1DataBar1Dimension.(IIIIIIII)I";
			try {
				// Eight slots, filled below in parameter order: BarcodeType first, AI last.
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue (BarcodeType);
				__args [1] = new JniArgumentValue (BasicElementWidth);
				__args [2] = new JniArgumentValue (BarcodeHeight);
				__args [3] = new JniArgumentValue (BasicElementHeight);
				__args [4] = new JniArgumentValue (SeparatorHeight);
				__args [5] = new JniArgumentValue (SegmentHeight);
				__args [6] = new JniArgumentValue (HRI);
				// AI sits in slot 7, the last of the eight; swapping any two slots would silently
				// change which value the Java method gets.
				__args [7] = new JniArgumentValue (AI);
				// Returns the Java result with no further checking.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the eight-int GS1 DataBar callback.
		/// </summary>
		static Delegate cb__barcodePrintGS1DataBar1Dimension_IIIIIIII;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _barcodePrintGS1DataBar1Dimension.
		/// </summary>
		static Delegate Get_barcodePrintGS1DataBar1Dimension_IIIIIIIIHandler ()
		{
			if (cb__barcodePrintGS1DataBar1Dimension_IIIIIIII == null)
				cb__barcodePrintGS1DataBar1Dimension_IIIIIIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIIIIIII_I) n__barcodePrintGS1DataBar1Dimension_IIIIIIII);
			return cb__barcodePrintGS1DataBar1Dimension_IIIIIIII;
		}

		/// <summary>
		/// The eight ints arrive in descriptor order and are passed on in the same order.
		/// </summary>
		static int n__barcodePrintGS1DataBar1Dimension_IIIIIIII (IntPtr jnienv, IntPtr native__this, int BarcodeType, int BasicElementWidth, int BarcodeHeight, int BasicElementHeight, int SeparatorHeight, int SegmentHeight, int HRI, int AI)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Forwards all eight values to the managed virtual.
			return __this._barcodePrintGS1DataBar1Dimension (BarcodeType, BasicElementWidth, BarcodeHeight, BasicElementHeight, SeparatorHeight, SegmentHeight, HRI, AI);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_barcodePrintPDF417' and count(parameter)=6 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='int']]"
		[Register ("_barcodePrintPDF417", "(IIIIII)I", "Get_barcodePrintPDF417_IIIIIIHandler")]
		public virtual unsafe int _barcodePrintPDF417 (int AppearanceToHeight, int AppearanceToWidth, int RowsNumber, int ColumnsNumber, int Xsize, int LineHeight)
		{
			// (IIIIII)I: six ints in, from AppearanceToHeight through LineHeight, and one int out.
			const string __id = "_barcodePrintPDF417.(IIIIII)I";
			try {
				// Six slots, matching the six parameters.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (AppearanceToHeight);
				__args [1] = new JniArgumentValue (AppearanceToWidth);
				__args [2] = new JniArgumentValue (RowsNumber);
				__args [3] = new JniArgumentValue (ColumnsNumber);
				__args [4] = new JniArgumentValue (Xsize);
				__args [5] = new JniArgumentValue (LineHeight);
				// Result returned as received.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the PDF417 callback.
		/// </summary>
		static Delegate cb__barcodePrintPDF417_IIIIII;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _barcodePrintPDF417.
		/// </summary>
		static Delegate Get_barcodePrintPDF417_IIIIIIHandler ()
		{
			if (cb__barcodePrintPDF417_IIIIII == null)
				cb__barcodePrintPDF417_IIIIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIIIII_I) n__barcodePrintPDF417_IIIIII);
			return cb__barcodePrintPDF417_IIIIII;
		}

		/// <summary>
		/// The six ints come straight from the Java caller.
		/// </summary>
		static int n__barcodePrintPDF417_IIIIII (IntPtr jnienv, IntPtr native__this, int AppearanceToHeight, int AppearanceToWidth, int RowsNumber, int ColumnsNumber, int Xsize, int LineHeight)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The override sees the six values in the same order as the Java caller passed them.
			return __this._barcodePrintPDF417 (AppearanceToHeight, AppearanceToWidth, RowsNumber, ColumnsNumber, Xsize, LineHeight);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_barcodePrintPDF417CorrectionGrade' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("_barcodePrintPDF417CorrectionGrade", "(I)I", "Get_barcodePrintPDF417CorrectionGrade_IHandler")]
		public virtual unsafe int _barcodePrintPDF417CorrectionGrade (int CorrectionGrade)
		{
			// (I)I: one int in, one int out.
			const string __id = "_barcodePrintPDF417CorrectionGrade.(I)I";
			try {
				// A single-slot argument block for CorrectionGrade.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (CorrectionGrade);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				// Result returned unchanged.
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the correction-grade callback.
		/// </summary>
		static Delegate cb__barcodePrintPDF417CorrectionGrade_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _barcodePrintPDF417CorrectionGrade.
		/// </summary>
		static Delegate Get_barcodePrintPDF417CorrectionGrade_IHandler ()
		{
			if (cb__barcodePrintPDF417CorrectionGrade_I == null)
				cb__barcodePrintPDF417CorrectionGrade_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n__barcodePrintPDF417CorrectionGrade_I);
			return cb__barcodePrintPDF417CorrectionGrade_I;
		}

		/// <summary>
		/// Forwards the single int from Java.
		/// </summary>
		static int n__barcodePrintPDF417CorrectionGrade_I (IntPtr jnienv, IntPtr native__this, int CorrectionGrade)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._barcodePrintPDF417CorrectionGrade (CorrectionGrade);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_barcodePrintQR' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("_barcodePrintQR", "(III)I", "Get_barcodePrintQR_IIIHandler")]
		public virtual unsafe int _barcodePrintQR (int BasicElementWidth, int SymbolType, int LanguageMode)
		{
			// (III)I: BasicElementWidth, SymbolType and LanguageMode, in that order.
			const string __id = "_barcodePrintQR.(III)I";
			try {
				// Three slots in parameter order.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (BasicElementWidth);
				__args [1] = new JniArgumentValue (SymbolType);
				__args [2] = new JniArgumentValue (LanguageMode);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				// Returns the Java int.
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the QR callback.
		/// </summary>
		static Delegate cb__barcodePrintQR_III;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _barcodePrintQR.
		/// </summary>
		static Delegate Get_barcodePrintQR_IIIHandler ()
		{
			if (cb__barcodePrintQR_III == null)
				cb__barcodePrintQR_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIII_I) n__barcodePrintQR_III);
			return cb__barcodePrintQR_III;
		}

		/// <summary>
		/// Passes the three ints through in order.
		/// </summary>
		static int n__barcodePrintQR_III (IntPtr jnienv, IntPtr native__this, int BasicElementWidth, int SymbolType, int LanguageMode)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._barcodePrintQR (BasicElementWidth, SymbolType, LanguageMode);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_barcodeSelectBarcodeHeight' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("_barcodeSelectBarcodeHeight", "(I)I", "Get_barcodeSelectBarcodeHeight_IHandler")]
		public virtual unsafe int _barcodeSelectBarcodeHeight (int BarcodeHeight)
		{
			const string __id = "_barcodeSelectBarcodeHeight.(I)I";
			try {
				// BarcodeHeight travels as a plain jint, with no range check on this side.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (BarcodeHeight);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				// Result returned unchanged.
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the barcode-height callback.
		/// </summary>
		static Delegate cb__barcodeSelectBarcodeHeight_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _barcodeSelectBarcodeHeight.
		/// </summary>
		static Delegate Get_barcodeSelectBarcodeHeight_IHandler ()
		{
			if (cb__barcodeSelectBarcodeHeight_I == null)
				cb__barcodeSelectBarcodeHeight_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n__barcodeSelectBarcodeHeight_I);
			return cb__barcodeSelectBarcodeHeight_I;
		}

		/// <summary>
		/// Callback forwarding one int.
		/// </summary>
		static int n__barcodeSelectBarcodeHeight_I (IntPtr jnienv, IntPtr native__this, int BarcodeHeight)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._barcodeSelectBarcodeHeight (BarcodeHeight);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_barcodeSelectHriFontType' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("_barcodeSelectHriFontType", "(I)I", "Get_barcodeSelectHriFontType_IHandler")]
		public virtual unsafe int _barcodeSelectHriFontType (int HriFontType)
		{
			const string __id = "_barcodeSelectHriFontType.(I)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// HriFontType is forwarded as given; any valid range is enforced, if at all, on
				// the Java side.
				__args [0] = new JniArgumentValue (HriFontType);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the HRI font-type callback.
		/// </summary>
		static Delegate cb__barcodeSelectHriFontType_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _barcodeSelectHriFontType.
		/// </summary>
		static Delegate Get_barcodeSelectHriFontType_IHandler ()
		{
			if (cb__barcodeSelectHriFontType_I == null)
				cb__barcodeSelectHriFontType_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n__barcodeSelectHriFontType_I);
			return cb__barcodeSelectHriFontType_I;
		}

		/// <summary>
		/// Forwards the int from Java to the override.
		/// </summary>
		static int n__barcodeSelectHriFontType_I (IntPtr jnienv, IntPtr native__this, int HriFontType)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._barcodeSelectHriFontType (HriFontType);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_barcodeSetHriFontPosition' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("_barcodeSetHriFontPosition", "(I)I", "Get_barcodeSetHriFontPosition_IHandler")]
		public virtual unsafe int _barcodeSetHriFontPosition (int Position)
		{
			const string __id = "_barcodeSetHriFontPosition.(I)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Position is the only argument.
				__args [0] = new JniArgumentValue (Position);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the HRI position callback.
		/// </summary>
		static Delegate cb__barcodeSetHriFontPosition_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _barcodeSetHriFontPosition.
		/// </summary>
		static Delegate Get_barcodeSetHriFontPosition_IHandler ()
		{
			if (cb__barcodeSetHriFontPosition_I == null)
				cb__barcodeSetHriFontPosition_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n__barcodeSetHriFontPosition_I);
			return cb__barcodeSetHriFontPosition_I;
		}

		/// <summary>
		/// Callback forwarding Position.
		/// </summary>
		static int n__barcodeSetHriFontPosition_I (IntPtr jnienv, IntPtr native__this, int Position)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._barcodeSetHriFontPosition (Position);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_barcodeSetModuleWidth' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("_barcodeSetModuleWidth", "(I)I", "Get_barcodeSetModuleWidth_IHandler")]
		public virtual unsafe int _barcodeSetModuleWidth (int ModuleWidth)
		{
			const string __id = "_barcodeSetModuleWidth.(I)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// ModuleWidth is passed without modification.
				__args [0] = new JniArgumentValue (ModuleWidth);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the module-width callback.
		/// </summary>
		static Delegate cb__barcodeSetModuleWidth_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _barcodeSetModuleWidth.
		/// </summary>
		static Delegate Get_barcodeSetModuleWidth_IHandler ()
		{
			if (cb__barcodeSetModuleWidth_I == null)
				cb__barcodeSetModuleWidth_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n__barcodeSetModuleWidth_I);
			return cb__barcodeSetModuleWidth_I;
		}

		/// <summary>
		/// Forwards ModuleWidth from Java to the managed method.
		/// </summary>
		static int n__barcodeSetModuleWidth_I (IntPtr jnienv, IntPtr native__this, int ModuleWidth)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._barcodeSetModuleWidth (ModuleWidth);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_cashdrawerOpen' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("_cashdrawerOpen", "(III)I", "Get_cashdrawerOpen_IIIHandler")]
		public virtual unsafe int _cashdrawerOpen (int CashdrawerID, int PulseOnTimes, int PulseOffTimes)
		{
			// (III)I: CashdrawerID, PulseOnTimes and PulseOffTimes.
			const string __id = "_cashdrawerOpen.(III)I";
			try {
				// Three slots; their order must follow the Java parameters.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (CashdrawerID);
				__args [1] = new JniArgumentValue (PulseOnTimes);
				__args [2] = new JniArgumentValue (PulseOffTimes);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				// Returns the Java int unchanged.
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the cash-drawer callback.
		/// </summary>
		static Delegate cb__cashdrawerOpen_III;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _cashdrawerOpen.
		/// </summary>
		static Delegate Get_cashdrawerOpen_IIIHandler ()
		{
			if (cb__cashdrawerOpen_III == null)
				cb__cashdrawerOpen_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIII_I) n__cashdrawerOpen_III);
			return cb__cashdrawerOpen_III;
		}

		/// <summary>
		/// Callback passing the three ints on.
		/// </summary>
		static int n__cashdrawerOpen_III (IntPtr jnienv, IntPtr native__this, int CashdrawerID, int PulseOnTimes, int PulseOffTimes)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._cashdrawerOpen (CashdrawerID, PulseOnTimes, PulseOffTimes);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_createRasterBitmap' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("_createRasterBitmap", "(Ljava/lang/String;II)Landroid/graphics/Bitmap;", "Get_createRasterBitmap_Ljava_lang_String_IIHandler")]
		public virtual unsafe global::Android.Graphics.Bitmap _createRasterBitmap (string printText, int textSize, int bold)
		{
			// (Ljava/lang/String;II)Landroid/graphics/Bitmap;: String, int, int in, a Bitmap
			// object out, so the call uses the object-returning invoke.
			const string __id = "_createRasterBitmap.(Ljava/lang/String;II)Landroid/graphics/Bitmap;";
			// The text is copied into a new Java string, which is released in the finally block.
			IntPtr native_printText = JNIEnv.NewString (printText);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_printText);
				__args [1] = new JniArgumentValue (textSize);
				__args [2] = new JniArgumentValue (bold);
				// InvokeVirtualObjectMethod returns a JNI reference rather than a value, so the
				// result needs to be wrapped before it can be used.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef hands the returned local reference to the wrapper, which takes
				// over the reference so that no raw handle is left for the caller to free. A null
				// Java result yields null, which the method's return type does not mark.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the Java copy of printText even if the call throws.
				JNIEnv.DeleteLocalRef (native_printText);
			}
		}

		/// <summary>
		/// Delegate cache for the raster-bitmap callback.
		/// </summary>
		static Delegate cb__createRasterBitmap_Ljava_lang_String_II;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _createRasterBitmap.
		/// </summary>
		static Delegate Get_createRasterBitmap_Ljava_lang_String_IIHandler ()
		{
			if (cb__createRasterBitmap_Ljava_lang_String_II == null)
				cb__createRasterBitmap_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_L) n__createRasterBitmap_Ljava_lang_String_II);
			return cb__createRasterBitmap_Ljava_lang_String_II;
		}

		/// <summary>
		/// This callback returns IntPtr because the Java method returns an object reference, not a
		/// primitive.
		/// </summary>
		static IntPtr n__createRasterBitmap_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_printText, int textSize, int bold)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the incoming Java string into a managed string for the override.
			string printText = JNIEnv.GetString (native_printText, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle gives Java a new local reference to the Bitmap the override
			// returned. JNI frees it when the native method returns, and a null result becomes a
			// JNI null.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this._createRasterBitmap (printText, textSize, bold));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_getGreyLevel' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='float']]"
		[Register ("_getGreyLevel", "(IF)I", "Get_getGreyLevel_IFHandler")]
		public virtual unsafe int _getGreyLevel (int pixel, float intensity)
		{
			// (IF)I: an int then a float in, an int out; F is the JNI code for float.
			const string __id = "_getGreyLevel.(IF)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (pixel);
				// The float travels as a jfloat, so a value such as 0.5f reaches Java exactly,
				// with no widening to double.
				__args [1] = new JniArgumentValue (intensity);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				// Returns the Java int.
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the grey-level callback.
		/// </summary>
		static Delegate cb__getGreyLevel_IF;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _getGreyLevel.
		/// </summary>
		static Delegate Get_getGreyLevel_IFHandler ()
		{
			if (cb__getGreyLevel_IF == null)
				cb__getGreyLevel_IF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIF_I) n__getGreyLevel_IF);
			return cb__getGreyLevel_IF;
		}

		/// <summary>
		/// Receives the int and the float directly from Java.
		/// </summary>
		static int n__getGreyLevel_IF (IntPtr jnienv, IntPtr native__this, int pixel, float intensity)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._getGreyLevel (pixel, intensity);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_imageDownLoadAndPrint' and count(parameter)=3 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("_imageDownLoadAndPrint", "(Landroid/graphics/Bitmap;II)I", "Get_imageDownLoadAndPrint_Landroid_graphics_Bitmap_IIHandler")]
		public virtual unsafe int _imageDownLoadAndPrint (global::Android.Graphics.Bitmap? image, int Mode, int StartHorPos)
		{
			// (Landroid/graphics/Bitmap;II)I: a Bitmap plus two ints in, an int out.
			const string __id = "_imageDownLoadAndPrint.(Landroid/graphics/Bitmap;II)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// The parameter is nullable: a null image is sent to Java as a null reference.
				__args [0] = new JniArgumentValue (image == null ? IntPtr.Zero : ((global::Java.Lang.Object) image).Handle);
				__args [1] = new JniArgumentValue (Mode);
				__args [2] = new JniArgumentValue (StartHorPos);
				// Returns the Java result unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the Bitmap wrapper, and so its handle, alive while Java uses the image.
				GC.KeepAlive (image);
			}
		}

		/// <summary>
		/// Delegate cache for the download-and-print callback.
		/// </summary>
		static Delegate cb__imageDownLoadAndPrint_Landroid_graphics_Bitmap_II;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _imageDownLoadAndPrint.
		/// </summary>
		static Delegate Get_imageDownLoadAndPrint_Landroid_graphics_Bitmap_IIHandler ()
		{
			if (cb__imageDownLoadAndPrint_Landroid_graphics_Bitmap_II == null)
				cb__imageDownLoadAndPrint_Landroid_graphics_Bitmap_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_I) n__imageDownLoadAndPrint_Landroid_graphics_Bitmap_II);
			return cb__imageDownLoadAndPrint_Landroid_graphics_Bitmap_II;
		}

		/// <summary>
		/// Callback carrying a Bitmap handle and two ints.
		/// </summary>
		static int n__imageDownLoadAndPrint_Landroid_graphics_Bitmap_II (IntPtr jnienv, IntPtr native__this, IntPtr native_image, int Mode, int StartHorPos)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null handle from Java gives a null Bitmap, which the nullable parameter accepts.
			global::Android.Graphics.Bitmap? image = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_image, JniHandleOwnership.DoNotTransfer);
			int __ret = __this._imageDownLoadAndPrint (image, Mode, StartHorPos);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_imageDownloadToPrinterFlash' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='android.graphics.Bitmap[]']]"
		[Register ("_imageDownloadToPrinterFlash", "(I[Landroid/graphics/Bitmap;)I", "Get_imageDownloadToPrinterFlash_IarrayLandroid_graphics_Bitmap_Handler")]
		public virtual unsafe int _imageDownloadToPrinterFlash (int image_num, global::Android.Graphics.Bitmap?[] cg_image)
		{
			// (I[Landroid/graphics/Bitmap;)I: an int count and an array of Bitmap objects in, an
			// int out.
			const string __id = "_imageDownloadToPrinterFlash.(I[Landroid/graphics/Bitmap;)I";
			// NewArray builds a Java Bitmap[] whose elements refer to the same Java bitmaps as the
			// managed wrappers; null elements stay null.
			IntPtr native_cg_image = JNIEnv.NewArray (cg_image);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (image_num);
				__args [1] = new JniArgumentValue (native_cg_image);
				// Nothing here checks that image_num matches cg_image.Length; both are passed as
				// given.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// Only a non-null managed array produced a Java array that needs copying back and
				// deleting.
				if (cg_image != null) {
					// Refreshes each slot of cg_image from the Java array, so if Java stored a
					// different Bitmap in a slot, the caller's array now holds a wrapper for it.
					JNIEnv.CopyArray (native_cg_image, cg_image);
					JNIEnv.DeleteLocalRef (native_cg_image);
				}
				// Keeps the array, and through it the Bitmap wrappers, reachable until cleanup
				// ends.
				GC.KeepAlive (cg_image);
			}
		}

		/// <summary>
		/// Delegate cache for the flash-download callback.
		/// </summary>
		static Delegate cb__imageDownloadToPrinterFlash_IarrayLandroid_graphics_Bitmap_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _imageDownloadToPrinterFlash.
		/// </summary>
		static Delegate Get_imageDownloadToPrinterFlash_IarrayLandroid_graphics_Bitmap_Handler ()
		{
			if (cb__imageDownloadToPrinterFlash_IarrayLandroid_graphics_Bitmap_ == null)
				cb__imageDownloadToPrinterFlash_IarrayLandroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_I) n__imageDownloadToPrinterFlash_IarrayLandroid_graphics_Bitmap_);
			return cb__imageDownloadToPrinterFlash_IarrayLandroid_graphics_Bitmap_;
		}

		/// <summary>
		/// Callback receiving the count and a handle to the Java Bitmap[].
		/// </summary>
		static int n__imageDownloadToPrinterFlash_IarrayLandroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, int image_num, IntPtr native_cg_image)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetArray builds a managed Bitmap array whose elements wrap the Java elements; a null
			// handle gives null.
			global::Android.Graphics.Bitmap?[]? cg_image = (global::Android.Graphics.Bitmap?[]?) JNIEnv.GetArray (native_cg_image, JniHandleOwnership.DoNotTransfer, typeof (global::Android.Graphics.Bitmap));
			// The null-forgiving operator only silences the compiler, so the override may still
			// receive null.
			int __ret = __this._imageDownloadToPrinterFlash (image_num, cg_image!);
			if (cg_image != null)
				JNIEnv.CopyArray (cg_image, native_cg_image);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_imageDownloadToPrinterRAM' and count(parameter)=2 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='int']]"
		[Register ("_imageDownloadToPrinterRAM", "(Landroid/graphics/Bitmap;I)I", "Get_imageDownloadToPrinterRAM_Landroid_graphics_Bitmap_IHandler")]
		public virtual unsafe int _imageDownloadToPrinterRAM (global::Android.Graphics.Bitmap? cg_image, int nID)
		{
			// (Landroid/graphics/Bitmap;I)I: a Bitmap and an int ID in, an int out.
			const string __id = "_imageDownloadToPrinterRAM.(Landroid/graphics/Bitmap;I)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null cg_image goes to Java as null.
				__args [0] = new JniArgumentValue (cg_image == null ? IntPtr.Zero : ((global::Java.Lang.Object) cg_image).Handle);
				__args [1] = new JniArgumentValue (nID);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				// Returns the Java int.
				return __rm;
			} finally {
				// Keeps the Bitmap wrapper alive until Java returns.
				GC.KeepAlive (cg_image);
			}
		}

		/// <summary>
		/// Delegate cache for the RAM-download callback.
		/// </summary>
		static Delegate cb__imageDownloadToPrinterRAM_Landroid_graphics_Bitmap_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _imageDownloadToPrinterRAM.
		/// </summary>
		static Delegate Get_imageDownloadToPrinterRAM_Landroid_graphics_Bitmap_IHandler ()
		{
			if (cb__imageDownloadToPrinterRAM_Landroid_graphics_Bitmap_I == null)
				cb__imageDownloadToPrinterRAM_Landroid_graphics_Bitmap_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_I) n__imageDownloadToPrinterRAM_Landroid_graphics_Bitmap_I);
			return cb__imageDownloadToPrinterRAM_Landroid_graphics_Bitmap_I;
		}

		/// <summary>
		/// Callback carrying the Bitmap handle and nID.
		/// </summary>
		static int n__imageDownloadToPrinterRAM_Landroid_graphics_Bitmap_I (IntPtr jnienv, IntPtr native__this, IntPtr native_cg_image, int nID)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Bitmap is wrapped without taking ownership of the Java reference.
			global::Android.Graphics.Bitmap? cg_image = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_cg_image, JniHandleOwnership.DoNotTransfer);
			int __ret = __this._imageDownloadToPrinterRAM (cg_image, nID);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_imageFlashPrint' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("_imageFlashPrint", "(II)I", "Get_imageFlashPrint_IIHandler")]
		public virtual unsafe int _imageFlashPrint (int ImageID, int Mode)
		{
			// (II)I: ImageID then Mode.
			const string __id = "_imageFlashPrint.(II)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Slot order follows the Java parameters: ID first, then mode.
				__args [0] = new JniArgumentValue (ImageID);
				__args [1] = new JniArgumentValue (Mode);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				// Result returned unchanged.
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the flash-print callback.
		/// </summary>
		static Delegate cb__imageFlashPrint_II;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _imageFlashPrint.
		/// </summary>
		static Delegate Get_imageFlashPrint_IIHandler ()
		{
			if (cb__imageFlashPrint_II == null)
				cb__imageFlashPrint_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_I) n__imageFlashPrint_II);
			return cb__imageFlashPrint_II;
		}

		/// <summary>
		/// Forwards the two ints from Java.
		/// </summary>
		static int n__imageFlashPrint_II (IntPtr jnienv, IntPtr native__this, int ImageID, int Mode)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._imageFlashPrint (ImageID, Mode);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_imageFormatConvertForDownload' and count(parameter)=2 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='byte[]']]"
		[Register ("_imageFormatConvertForDownload", "(Landroid/graphics/Bitmap;[B)I", "Get_imageFormatConvertForDownload_Landroid_graphics_Bitmap_arrayBHandler")]
		public virtual unsafe int _imageFormatConvertForDownload (global::Android.Graphics.Bitmap? cg_image, byte[] data_buf)
		{
			// (Landroid/graphics/Bitmap;[B)I: a Bitmap and a byte array in, an int out.
			const string __id = "_imageFormatConvertForDownload.(Landroid/graphics/Bitmap;[B)I";
			// data_buf is copied into a new Java byte[] of the same length. The Java method cannot
			// grow it, so the caller must supply a buffer large enough for whatever Java writes.
			IntPtr native_data_buf = JNIEnv.NewArray (data_buf);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (cg_image == null ? IntPtr.Zero : ((global::Java.Lang.Object) cg_image).Handle);
				__args [1] = new JniArgumentValue (native_data_buf);
				// Returns the Java int; data_buf holds any output only after the copy-back below.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				if (data_buf != null) {
					// Copies the Java byte[] back so the converted bytes land in the caller's
					// data_buf.
					JNIEnv.CopyArray (native_data_buf, data_buf);
					JNIEnv.DeleteLocalRef (native_data_buf);
				}
				// Both the Bitmap and the buffer are kept alive, since the raw handles of both
				// were passed to Java.
				GC.KeepAlive (cg_image);
				GC.KeepAlive (data_buf);
			}
		}

		/// <summary>
		/// Delegate cache for the download-format conversion callback.
		/// </summary>
		static Delegate cb__imageFormatConvertForDownload_Landroid_graphics_Bitmap_arrayB;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _imageFormatConvertForDownload.
		/// </summary>
		static Delegate Get_imageFormatConvertForDownload_Landroid_graphics_Bitmap_arrayBHandler ()
		{
			if (cb__imageFormatConvertForDownload_Landroid_graphics_Bitmap_arrayB == null)
				cb__imageFormatConvertForDownload_Landroid_graphics_Bitmap_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_I) n__imageFormatConvertForDownload_Landroid_graphics_Bitmap_arrayB);
			return cb__imageFormatConvertForDownload_Landroid_graphics_Bitmap_arrayB;
		}

		/// <summary>
		/// Callback carrying a Bitmap handle and a byte-array handle.
		/// </summary>
		static int n__imageFormatConvertForDownload_Landroid_graphics_Bitmap_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_cg_image, IntPtr native_data_buf)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Graphics.Bitmap? cg_image = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_cg_image, JniHandleOwnership.DoNotTransfer);
			// The override writes into this managed copy of the Java array.
			byte[] data_buf = (byte[]) JNIEnv.GetArray (native_data_buf, JniHandleOwnership.DoNotTransfer, typeof (byte));
			int __ret = __this._imageFormatConvertForDownload (cg_image, data_buf);
			// Writes the override's output back into the Java array.
			if (data_buf != null)
				JNIEnv.CopyArray (data_buf, native_data_buf);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_imageFormatConvertToUserDefinedData' and count(parameter)=2 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='byte[]']]"
		[Register ("_imageFormatConvertToUserDefinedData", "(Landroid/graphics/Bitmap;[B)I", "Get_imageFormatConvertToUserDefinedData_Landroid_graphics_Bitmap_arrayBHandler")]
		public virtual unsafe int _imageFormatConvertToUserDefinedData (global::Android.Graphics.Bitmap? image, byte[] img_buf)
		{
			const string __id = "_imageFormatConvertToUserDefinedData.(Landroid/graphics/Bitmap;[B)I";
			// img_buf is copied into a fixed-size Java array before the call.
			IntPtr native_img_buf = JNIEnv.NewArray (img_buf);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (image == null ? IntPtr.Zero : ((global::Java.Lang.Object) image).Handle);
				__args [1] = new JniArgumentValue (native_img_buf);
				// Returns the Java int unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				if (img_buf != null) {
					// Copies the Java array back into img_buf so the caller sees the converted
					// data.
					JNIEnv.CopyArray (native_img_buf, img_buf);
					JNIEnv.DeleteLocalRef (native_img_buf);
				}
				// Both handles passed to Java stay valid until the call and the copy-back are
				// done.
				GC.KeepAlive (image);
				GC.KeepAlive (img_buf);
			}
		}

		/// <summary>
		/// Delegate cache for the user-defined conversion callback.
		/// </summary>
		static Delegate cb__imageFormatConvertToUserDefinedData_Landroid_graphics_Bitmap_arrayB;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _imageFormatConvertToUserDefinedData.
		/// </summary>
		static Delegate Get_imageFormatConvertToUserDefinedData_Landroid_graphics_Bitmap_arrayBHandler ()
		{
			if (cb__imageFormatConvertToUserDefinedData_Landroid_graphics_Bitmap_arrayB == null)
				cb__imageFormatConvertToUserDefinedData_Landroid_graphics_Bitmap_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_I) n__imageFormatConvertToUserDefinedData_Landroid_graphics_Bitmap_arrayB);
			return cb__imageFormatConvertToUserDefinedData_Landroid_graphics_Bitmap_arrayB;
		}

		/// <summary>
		/// Callback wrapping the Bitmap and copying the byte array for the override.
		/// </summary>
		static int n__imageFormatConvertToUserDefinedData_Landroid_graphics_Bitmap_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_image, IntPtr native_img_buf)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Graphics.Bitmap? image = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_image, JniHandleOwnership.DoNotTransfer);
			byte[] img_buf = (byte[]) JNIEnv.GetArray (native_img_buf, JniHandleOwnership.DoNotTransfer, typeof (byte));
			int __ret = __this._imageFormatConvertToUserDefinedData (image, img_buf);
			// Returns the override's writes to the Java caller's array.
			if (img_buf != null)
				JNIEnv.CopyArray (img_buf, native_img_buf);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_imageInitWithUIImage' and count(parameter)=2 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='int']]"
		[Register ("_imageInitWithUIImage", "(Landroid/graphics/Bitmap;I)Landroid/graphics/Bitmap;", "Get_imageInitWithUIImage_Landroid_graphics_Bitmap_IHandler")]
		public virtual unsafe global::Android.Graphics.Bitmap _imageInitWithUIImage (global::Android.Graphics.Bitmap? image, int PrintAreaWidth)
		{
			// (Landroid/graphics/Bitmap;I)Landroid/graphics/Bitmap;: a Bitmap and a width in, a
			// Bitmap out.
			const string __id = "_imageInitWithUIImage.(Landroid/graphics/Bitmap;I)Landroid/graphics/Bitmap;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null image is passed to Java as null.
				__args [0] = new JniArgumentValue (image == null ? IntPtr.Zero : ((global::Java.Lang.Object) image).Handle);
				__args [1] = new JniArgumentValue (PrintAreaWidth);
				// Object-returning invoke; the result is a local reference to a Java Bitmap.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The wrapper takes over the local reference. The null-forgiving operator does not
				// stop a null Java result from being returned as null.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Keeps the input Bitmap alive during the call.
				GC.KeepAlive (image);
			}
		}

		/// <summary>
		/// Delegate cache for the image-init callback.
		/// </summary>
		static Delegate cb__imageInitWithUIImage_Landroid_graphics_Bitmap_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _imageInitWithUIImage.
		/// </summary>
		static Delegate Get_imageInitWithUIImage_Landroid_graphics_Bitmap_IHandler ()
		{
			if (cb__imageInitWithUIImage_Landroid_graphics_Bitmap_I == null)
				cb__imageInitWithUIImage_Landroid_graphics_Bitmap_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n__imageInitWithUIImage_Landroid_graphics_Bitmap_I);
			return cb__imageInitWithUIImage_Landroid_graphics_Bitmap_I;
		}

		/// <summary>
		/// Callback returning a JNI reference, as the Java method returns an object.
		/// </summary>
		static IntPtr n__imageInitWithUIImage_Landroid_graphics_Bitmap_I (IntPtr jnienv, IntPtr native__this, IntPtr native_image, int PrintAreaWidth)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Graphics.Bitmap? image = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_image, JniHandleOwnership.DoNotTransfer);
			// The override's Bitmap becomes a new local reference for Java; null becomes a JNI
			// null.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this._imageInitWithUIImage (image, PrintAreaWidth));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_imagePrinterRAM' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("_imagePrinterRAM", "(III)I", "Get_imagePrinterRAM_IIIHandler")]
		public virtual unsafe int _imagePrinterRAM (int nID, int nOrgx, int nMode)
		{
			// (III)I: nID, nOrgx and nMode, in that order.
			const string __id = "_imagePrinterRAM.(III)I";
			try {
				// Three slots in declaration order.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (nID);
				__args [1] = new JniArgumentValue (nOrgx);
				__args [2] = new JniArgumentValue (nMode);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				// Result returned unchanged.
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the _imagePrinterRAM callback.
		/// </summary>
		static Delegate cb__imagePrinterRAM_III;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _imagePrinterRAM.
		/// </summary>
		static Delegate Get_imagePrinterRAM_IIIHandler ()
		{
			if (cb__imagePrinterRAM_III == null)
				cb__imagePrinterRAM_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIII_I) n__imagePrinterRAM_III);
			return cb__imagePrinterRAM_III;
		}

		/// <summary>
		/// Forwards the three ints.
		/// </summary>
		static int n__imagePrinterRAM_III (IntPtr jnienv, IntPtr native__this, int nID, int nOrgx, int nMode)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._imagePrinterRAM (nID, nOrgx, nMode);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_imageRAMPrint' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("_imageRAMPrint", "(II)I", "Get_imageRAMPrint_IIHandler")]
		public virtual unsafe int _imageRAMPrint (int ImageID, int Mode)
		{
			const string __id = "_imageRAMPrint.(II)I";
			try {
				// ImageID first, Mode second.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (ImageID);
				__args [1] = new JniArgumentValue (Mode);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				// Returns the Java int.
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the RAM-print callback.
		/// </summary>
		static Delegate cb__imageRAMPrint_II;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _imageRAMPrint.
		/// </summary>
		static Delegate Get_imageRAMPrint_IIHandler ()
		{
			if (cb__imageRAMPrint_II == null)
				cb__imageRAMPrint_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_I) n__imageRAMPrint_II);
			return cb__imageRAMPrint_II;
		}

		/// <summary>
		/// Callback forwarding ImageID and Mode.
		/// </summary>
		static int n__imageRAMPrint_II (IntPtr jnienv, IntPtr native__this, int ImageID, int Mode)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._imageRAMPrint (ImageID, Mode);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_imageStandardModeRasterPrint' and count(parameter)=1 and parameter[1][@type='android.graphics.Bitmap']]"
		[Register ("_imageStandardModeRasterPrint", "(Landroid/graphics/Bitmap;)I", "Get_imageStandardModeRasterPrint_Landroid_graphics_Bitmap_Handler")]
		public virtual unsafe int _imageStandardModeRasterPrint (global::Android.Graphics.Bitmap? cg_image)
		{
			// (Landroid/graphics/Bitmap;)I: one Bitmap in, an int out.
			const string __id = "_imageStandardModeRasterPrint.(Landroid/graphics/Bitmap;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The single slot carries the Bitmap handle, or null for a null image.
				__args [0] = new JniArgumentValue (cg_image == null ? IntPtr.Zero : ((global::Java.Lang.Object) cg_image).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				// Returns the Java result unchanged.
				return __rm;
			} finally {
				// Keeps the Bitmap wrapper alive so its handle stays valid while Java reads it.
				GC.KeepAlive (cg_image);
			}
		}

		/// <summary>
		/// Delegate cache for the raster-print callback.
		/// </summary>
		static Delegate cb__imageStandardModeRasterPrint_Landroid_graphics_Bitmap_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _imageStandardModeRasterPrint.
		/// </summary>
		static Delegate Get_imageStandardModeRasterPrint_Landroid_graphics_Bitmap_Handler ()
		{
			if (cb__imageStandardModeRasterPrint_Landroid_graphics_Bitmap_ == null)
				cb__imageStandardModeRasterPrint_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n__imageStandardModeRasterPrint_Landroid_graphics_Bitmap_);
			return cb__imageStandardModeRasterPrint_Landroid_graphics_Bitmap_;
		}

		/// <summary>
		/// Callback wrapping the incoming Bitmap handle.
		/// </summary>
		static int n__imageStandardModeRasterPrint_Landroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cg_image)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Graphics.Bitmap? cg_image = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_cg_image, JniHandleOwnership.DoNotTransfer);
			int __ret = __this._imageStandardModeRasterPrint (cg_image);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_pageModeClearBuffer' and count(parameter)=0]"
		[Register ("_pageModeClearBuffer", "()I", "Get_pageModeClearBufferHandler")]
		public virtual unsafe int _pageModeClearBuffer ()
		{
			// ()I: no parameters, an int out.
			const string __id = "_pageModeClearBuffer.()I";
			try {
				// With no parameters, null stands in for the argument block and no stack
				// allocation is needed.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the page-mode clear callback.
		/// </summary>
		static Delegate cb__pageModeClearBuffer;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _pageModeClearBuffer.
		/// </summary>
		static Delegate Get_pageModeClearBufferHandler ()
		{
			if (cb__pageModeClearBuffer == null)
				cb__pageModeClearBuffer = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n__pageModeClearBuffer);
			return cb__pageModeClearBuffer;
		}

		/// <summary>
		/// The callback has only the environment and the object handle, because the Java method
		/// takes no arguments.
		/// </summary>
		static int n__pageModeClearBuffer (IntPtr jnienv, IntPtr native__this)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._pageModeClearBuffer ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_pageModePrint' and count(parameter)=0]"
		[Register ("_pageModePrint", "()I", "Get_pageModePrintHandler")]
		public virtual unsafe int _pageModePrint ()
		{
			const string __id = "_pageModePrint.()I";
			try {
				// No arguments, so null is passed in place of an argument block.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the page-mode print callback.
		/// </summary>
		static Delegate cb__pageModePrint;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _pageModePrint.
		/// </summary>
		static Delegate Get_pageModePrintHandler ()
		{
			if (cb__pageModePrint == null)
				cb__pageModePrint = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n__pageModePrint);
			return cb__pageModePrint;
		}

		/// <summary>
		/// Parameterless callback that forwards to the managed override.
		/// </summary>
		static int n__pageModePrint (IntPtr jnienv, IntPtr native__this)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._pageModePrint ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_pageModeSetPrintArea' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("_pageModeSetPrintArea", "(IIII)I", "Get_pageModeSetPrintArea_IIIIHandler")]
		public virtual unsafe int _pageModeSetPrintArea (int X, int Y, int AreaWidth, int AreaHeight)
		{
			// (IIII)I: X, Y, AreaWidth and AreaHeight, in that order.
			const string __id = "_pageModeSetPrintArea.(IIII)I";
			try {
				// Four slots; passing width and height in the wrong order would not be caught,
				// since all four are ints.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (X);
				__args [1] = new JniArgumentValue (Y);
				__args [2] = new JniArgumentValue (AreaWidth);
				__args [3] = new JniArgumentValue (AreaHeight);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				// Returns the Java int unchanged.
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the print-area callback.
		/// </summary>
		static Delegate cb__pageModeSetPrintArea_IIII;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _pageModeSetPrintArea.
		/// </summary>
		static Delegate Get_pageModeSetPrintArea_IIIIHandler ()
		{
			if (cb__pageModeSetPrintArea_IIII == null)
				cb__pageModeSetPrintArea_IIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIII_I) n__pageModeSetPrintArea_IIII);
			return cb__pageModeSetPrintArea_IIII;
		}

		/// <summary>
		/// The four ints arrive in descriptor order.
		/// </summary>
		static int n__pageModeSetPrintArea_IIII (IntPtr jnienv, IntPtr native__this, int X, int Y, int AreaWidth, int AreaHeight)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._pageModeSetPrintArea (X, Y, AreaWidth, AreaHeight);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_pageModeSetPrintDirection' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("_pageModeSetPrintDirection", "(I)I", "Get_pageModeSetPrintDirection_IHandler")]
		public virtual unsafe int _pageModeSetPrintDirection (int Direction)
		{
			const string __id = "_pageModeSetPrintDirection.(I)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Direction is forwarded without validation.
				__args [0] = new JniArgumentValue (Direction);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the print-direction callback.
		/// </summary>
		static Delegate cb__pageModeSetPrintDirection_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _pageModeSetPrintDirection.
		/// </summary>
		static Delegate Get_pageModeSetPrintDirection_IHandler ()
		{
			if (cb__pageModeSetPrintDirection_I == null)
				cb__pageModeSetPrintDirection_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n__pageModeSetPrintDirection_I);
			return cb__pageModeSetPrintDirection_I;
		}

		/// <summary>
		/// Forwards Direction from Java.
		/// </summary>
		static int n__pageModeSetPrintDirection_I (IntPtr jnienv, IntPtr native__this, int Direction)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._pageModeSetPrintDirection (Direction);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_pageModeSetVerStartingPosition' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("_pageModeSetVerStartingPosition", "(II)I", "Get_pageModeSetVerStartingPosition_IIHandler")]
		public virtual unsafe int _pageModeSetVerStartingPosition (int Mode, int Distance)
		{
			// (II)I: Mode then Distance.
			const string __id = "_pageModeSetVerStartingPosition.(II)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Mode takes slot 0 and Distance slot 1.
				__args [0] = new JniArgumentValue (Mode);
				__args [1] = new JniArgumentValue (Distance);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				// Returns the Java int.
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the vertical-position callback.
		/// </summary>
		static Delegate cb__pageModeSetVerStartingPosition_II;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _pageModeSetVerStartingPosition.
		/// </summary>
		static Delegate Get_pageModeSetVerStartingPosition_IIHandler ()
		{
			if (cb__pageModeSetVerStartingPosition_II == null)
				cb__pageModeSetVerStartingPosition_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_I) n__pageModeSetVerStartingPosition_II);
			return cb__pageModeSetVerStartingPosition_II;
		}

		/// <summary>
		/// Callback forwarding Mode and Distance.
		/// </summary>
		static int n__pageModeSetVerStartingPosition_II (IntPtr jnienv, IntPtr native__this, int Mode, int Distance)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._pageModeSetVerStartingPosition (Mode, Distance);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_scaleImage' and count(parameter)=2 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='int']]"
		[Register ("_scaleImage", "(Landroid/graphics/Bitmap;I)Landroid/graphics/Bitmap;", "Get_scaleImage_Landroid_graphics_Bitmap_IHandler")]
		public virtual unsafe global::Android.Graphics.Bitmap _scaleImage (global::Android.Graphics.Bitmap? picture, int newWidth)
		{
			// (Landroid/graphics/Bitmap;I)Landroid/graphics/Bitmap;: a Bitmap and a width in, a
			// Bitmap out.
			const string __id = "_scaleImage.(Landroid/graphics/Bitmap;I)Landroid/graphics/Bitmap;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null picture is sent as a JNI null.
				__args [0] = new JniArgumentValue (picture == null ? IntPtr.Zero : ((global::Java.Lang.Object) picture).Handle);
				__args [1] = new JniArgumentValue (newWidth);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The wrapper takes over the returned local reference; a null Java result still
				// comes back as null despite the operator.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Keeps the source Bitmap alive until Java has finished with it.
				GC.KeepAlive (picture);
			}
		}

		/// <summary>
		/// Delegate cache for the scale-image callback.
		/// </summary>
		static Delegate cb__scaleImage_Landroid_graphics_Bitmap_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _scaleImage.
		/// </summary>
		static Delegate Get_scaleImage_Landroid_graphics_Bitmap_IHandler ()
		{
			if (cb__scaleImage_Landroid_graphics_Bitmap_I == null)
				cb__scaleImage_Landroid_graphics_Bitmap_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n__scaleImage_Landroid_graphics_Bitmap_I);
			return cb__scaleImage_Landroid_graphics_Bitmap_I;
		}

		/// <summary>
		/// Callback that returns a reference to the override's Bitmap.
		/// </summary>
		static IntPtr n__scaleImage_Landroid_graphics_Bitmap_I (IntPtr jnienv, IntPtr native__this, IntPtr native_picture, int newWidth)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Graphics.Bitmap? picture = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_picture, JniHandleOwnership.DoNotTransfer);
			// Creates a local reference for Java from the managed result; JNI frees it when the
			// native method returns.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this._scaleImage (picture, newWidth));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_standardModeSeLeftMargin' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("_standardModeSeLeftMargin", "(I)I", "Get_standardModeSeLeftMargin_IHandler")]
		public virtual unsafe int _standardModeSeLeftMargin (int LeftMargin)
		{
			const string __id = "_standardModeSeLeftMargin.(I)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// LeftMargin travels as a single jint.
				__args [0] = new JniArgumentValue (LeftMargin);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the left-margin callback.
		/// </summary>
		static Delegate cb__standardModeSeLeftMargin_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _standardModeSeLeftMargin.
		/// </summary>
		static Delegate Get_standardModeSeLeftMargin_IHandler ()
		{
			if (cb__standardModeSeLeftMargin_I == null)
				cb__standardModeSeLeftMargin_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n__standardModeSeLeftMargin_I);
			return cb__standardModeSeLeftMargin_I;
		}

		/// <summary>
		/// Forwards LeftMargin from Java.
		/// </summary>
		static int n__standardModeSeLeftMargin_I (IntPtr jnienv, IntPtr native__this, int LeftMargin)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._standardModeSeLeftMargin (LeftMargin);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_standardModeSetHorStartingPosition' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("_standardModeSetHorStartingPosition", "(II)I", "Get_standardModeSetHorStartingPosition_IIHandler")]
		public virtual unsafe int _standardModeSetHorStartingPosition (int Mode, int Distance)
		{
			// (II)I: Mode then Distance, keyed to the horizontal variant.
			const string __id = "_standardModeSetHorStartingPosition.(II)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Mode takes slot 0 and Distance slot 1, as in the vertical variant.
				__args [0] = new JniArgumentValue (Mode);
				__args [1] = new JniArgumentValue (Distance);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				// Returns the Java int unchanged.
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the horizontal-position callback.
		/// </summary>
		static Delegate cb__standardModeSetHorStartingPosition_II;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _standardModeSetHorStartingPosition.
		/// </summary>
		static Delegate Get_standardModeSetHorStartingPosition_IIHandler ()
		{
			if (cb__standardModeSetHorStartingPosition_II == null)
				cb__standardModeSetHorStartingPosition_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_I) n__standardModeSetHorStartingPosition_II);
			return cb__standardModeSetHorStartingPosition_II;
		}

		/// <summary>
		/// Callback forwarding the two ints.
		/// </summary>
		static int n__standardModeSetHorStartingPosition_II (IntPtr jnienv, IntPtr native__this, int Mode, int Distance)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._standardModeSetHorStartingPosition (Mode, Distance);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_standardModeSetPrintAreaWidth' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("_standardModeSetPrintAreaWidth", "(I)I", "Get_standardModeSetPrintAreaWidth_IHandler")]
		public virtual unsafe int _standardModeSetPrintAreaWidth (int Width)
		{
			const string __id = "_standardModeSetPrintAreaWidth.(I)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Width is forwarded as given.
				__args [0] = new JniArgumentValue (Width);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the print-area-width callback.
		/// </summary>
		static Delegate cb__standardModeSetPrintAreaWidth_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _standardModeSetPrintAreaWidth.
		/// </summary>
		static Delegate Get_standardModeSetPrintAreaWidth_IHandler ()
		{
			if (cb__standardModeSetPrintAreaWidth_I == null)
				cb__standardModeSetPrintAreaWidth_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n__standardModeSetPrintAreaWidth_I);
			return cb__standardModeSetPrintAreaWidth_I;
		}

		/// <summary>
		/// Forwards Width from Java.
		/// </summary>
		static int n__standardModeSetPrintAreaWidth_I (IntPtr jnienv, IntPtr native__this, int Width)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._standardModeSetPrintAreaWidth (Width);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_systemCloseQueryReturn' and count(parameter)=0]"
		[Register ("_systemCloseQueryReturn", "()I", "Get_systemCloseQueryReturnHandler")]
		public virtual unsafe int _systemCloseQueryReturn ()
		{
			const string __id = "_systemCloseQueryReturn.()I";
			try {
				// Parameterless call, so no argument block is built.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the close-query callback.
		/// </summary>
		static Delegate cb__systemCloseQueryReturn;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _systemCloseQueryReturn.
		/// </summary>
		static Delegate Get_systemCloseQueryReturnHandler ()
		{
			if (cb__systemCloseQueryReturn == null)
				cb__systemCloseQueryReturn = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n__systemCloseQueryReturn);
			return cb__systemCloseQueryReturn;
		}

		/// <summary>
		/// Callback with no arguments beyond the object.
		/// </summary>
		static int n__systemCloseQueryReturn (IntPtr jnienv, IntPtr native__this)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._systemCloseQueryReturn ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_systemCutPaper' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("_systemCutPaper", "(II)I", "Get_systemCutPaper_IIHandler")]
		public virtual unsafe int _systemCutPaper (int CutMode, int FeedDistance)
		{
			// (II)I: CutMode then FeedDistance.
			const string __id = "_systemCutPaper.(II)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Slot order follows the Java signature.
				__args [0] = new JniArgumentValue (CutMode);
				__args [1] = new JniArgumentValue (FeedDistance);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				// Returns the Java int.
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the cut-paper callback.
		/// </summary>
		static Delegate cb__systemCutPaper_II;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _systemCutPaper.
		/// </summary>
		static Delegate Get_systemCutPaper_IIHandler ()
		{
			if (cb__systemCutPaper_II == null)
				cb__systemCutPaper_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_I) n__systemCutPaper_II);
			return cb__systemCutPaper_II;
		}

		/// <summary>
		/// Callback forwarding CutMode and FeedDistance.
		/// </summary>
		static int n__systemCutPaper_II (IntPtr jnienv, IntPtr native__this, int CutMode, int FeedDistance)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._systemCutPaper (CutMode, FeedDistance);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_systemDownloadFile' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("_systemDownloadFile", "(Ljava/lang/String;I)I", "Get_systemDownloadFile_Ljava_lang_String_IHandler")]
		public virtual unsafe int _systemDownloadFile (string FileName, int timeout)
		{
			// (Ljava/lang/String;I)I: a file name and an int timeout in, an int out.
			const string __id = "_systemDownloadFile.(Ljava/lang/String;I)I";
			// The file name is copied into a Java string held by a local reference until the
			// finally block.
			IntPtr native_FileName = JNIEnv.NewString (FileName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_FileName);
				__args [1] = new JniArgumentValue (timeout);
				// Returns the Java result unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// Releases the Java file-name string after the call, including on the exception
				// path.
				JNIEnv.DeleteLocalRef (native_FileName);
			}
		}

		/// <summary>
		/// Delegate cache for the file-download callback.
		/// </summary>
		static Delegate cb__systemDownloadFile_Ljava_lang_String_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _systemDownloadFile.
		/// </summary>
		static Delegate Get_systemDownloadFile_Ljava_lang_String_IHandler ()
		{
			if (cb__systemDownloadFile_Ljava_lang_String_I == null)
				cb__systemDownloadFile_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_I) n__systemDownloadFile_Ljava_lang_String_I);
			return cb__systemDownloadFile_Ljava_lang_String_I;
		}

		/// <summary>
		/// Callback carrying a String handle and an int.
		/// </summary>
		static int n__systemDownloadFile_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_FileName, int timeout)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java file name into a managed string for the override.
			string FileName = JNIEnv.GetString (native_FileName, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this._systemDownloadFile (FileName, timeout);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_systemFeedLine' and count(parameter)=0]"
		[Register ("_systemFeedLine", "()I", "Get_systemFeedLineHandler")]
		public virtual unsafe int _systemFeedLine ()
		{
			const string __id = "_systemFeedLine.()I";
			try {
				// No arguments, so null is passed for the argument block.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the feed-line callback.
		/// </summary>
		static Delegate cb__systemFeedLine;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _systemFeedLine.
		/// </summary>
		static Delegate Get_systemFeedLineHandler ()
		{
			if (cb__systemFeedLine == null)
				cb__systemFeedLine = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n__systemFeedLine);
			return cb__systemFeedLine;
		}

		/// <summary>
		/// Parameterless callback forwarding to the override.
		/// </summary>
		static int n__systemFeedLine (IntPtr jnienv, IntPtr native__this)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._systemFeedLine ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_systemQueryStatus' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("_systemQueryStatus", "([BII)I", "Get_systemQueryStatus_arrayBIIHandler")]
		public virtual unsafe int _systemQueryStatus (byte[] QueryStatusBuffer, int ReadSize, int Port_type)
		{
			// ([BII)I: a byte buffer, ReadSize and Port_type in, an int out.
			const string __id = "_systemQueryStatus.([BII)I";
			// The buffer is copied into a Java array. Its length, not ReadSize, decides how much
			// room the Java side has.
			IntPtr native_QueryStatusBuffer = JNIEnv.NewArray (QueryStatusBuffer);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_QueryStatusBuffer);
				__args [1] = new JniArgumentValue (ReadSize);
				__args [2] = new JniArgumentValue (Port_type);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				// Returns the Java int; the status bytes reach the caller only through the
				// copy-back.
				return __rm;
			} finally {
				if (QueryStatusBuffer != null) {
					// Copies the Java array back so whatever the Java side stored appears in
					// QueryStatusBuffer.
					JNIEnv.CopyArray (native_QueryStatusBuffer, QueryStatusBuffer);
					JNIEnv.DeleteLocalRef (native_QueryStatusBuffer);
				}
				// Keeps the buffer alive until copy-back and cleanup are done.
				GC.KeepAlive (QueryStatusBuffer);
			}
		}

		/// <summary>
		/// Delegate cache for the status-query callback.
		/// </summary>
		static Delegate cb__systemQueryStatus_arrayBII;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _systemQueryStatus.
		/// </summary>
		static Delegate Get_systemQueryStatus_arrayBIIHandler ()
		{
			if (cb__systemQueryStatus_arrayBII == null)
				cb__systemQueryStatus_arrayBII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_I) n__systemQueryStatus_arrayBII);
			return cb__systemQueryStatus_arrayBII;
		}

		/// <summary>
		/// Callback carrying the buffer handle and two ints.
		/// </summary>
		static int n__systemQueryStatus_arrayBII (IntPtr jnienv, IntPtr native__this, IntPtr native_QueryStatusBuffer, int ReadSize, int Port_type)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The override fills this managed copy of the Java array.
			byte[] QueryStatusBuffer = (byte[]) JNIEnv.GetArray (native_QueryStatusBuffer, JniHandleOwnership.DoNotTransfer, typeof (byte));
			int __ret = __this._systemQueryStatus (QueryStatusBuffer, ReadSize, Port_type);
			// Copies the override's bytes back so the Java caller receives them.
			if (QueryStatusBuffer != null)
				JNIEnv.CopyArray (QueryStatusBuffer, native_QueryStatusBuffer);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_systemReset' and count(parameter)=0]"
		[Register ("_systemReset", "()I", "Get_systemResetHandler")]
		public virtual unsafe int _systemReset ()
		{
			const string __id = "_systemReset.()I";
			try {
				// Called with a null argument block because there are no parameters.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the reset callback.
		/// </summary>
		static Delegate cb__systemReset;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _systemReset.
		/// </summary>
		static Delegate Get_systemResetHandler ()
		{
			if (cb__systemReset == null)
				cb__systemReset = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n__systemReset);
			return cb__systemReset;
		}

		/// <summary>
		/// Parameterless callback.
		/// </summary>
		static int n__systemReset (IntPtr jnienv, IntPtr native__this)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._systemReset ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_systemSelectPaperType' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("_systemSelectPaperType", "(I)I", "Get_systemSelectPaperType_IHandler")]
		public virtual unsafe int _systemSelectPaperType (int PaperType)
		{
			const string __id = "_systemSelectPaperType.(I)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// PaperType is passed as a plain int.
				__args [0] = new JniArgumentValue (PaperType);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the paper-type callback.
		/// </summary>
		static Delegate cb__systemSelectPaperType_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _systemSelectPaperType.
		/// </summary>
		static Delegate Get_systemSelectPaperType_IHandler ()
		{
			if (cb__systemSelectPaperType_I == null)
				cb__systemSelectPaperType_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n__systemSelectPaperType_I);
			return cb__systemSelectPaperType_I;
		}

		/// <summary>
		/// Forwards PaperType from Java.
		/// </summary>
		static int n__systemSelectPaperType_I (IntPtr jnienv, IntPtr native__this, int PaperType)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._systemSelectPaperType (PaperType);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_systemSelectPrintMode' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("_systemSelectPrintMode", "(I)I", "Get_systemSelectPrintMode_IHandler")]
		public virtual unsafe int _systemSelectPrintMode (int Mode)
		{
			const string __id = "_systemSelectPrintMode.(I)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Mode is passed unchanged.
				__args [0] = new JniArgumentValue (Mode);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the print-mode callback.
		/// </summary>
		static Delegate cb__systemSelectPrintMode_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _systemSelectPrintMode.
		/// </summary>
		static Delegate Get_systemSelectPrintMode_IHandler ()
		{
			if (cb__systemSelectPrintMode_I == null)
				cb__systemSelectPrintMode_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n__systemSelectPrintMode_I);
			return cb__systemSelectPrintMode_I;
		}

		/// <summary>
		/// Forwards Mode from Java.
		/// </summary>
		static int n__systemSelectPrintMode_I (IntPtr jnienv, IntPtr native__this, int Mode)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._systemSelectPrintMode (Mode);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_systemSetMotionUnit' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("_systemSetMotionUnit", "(II)I", "Get_systemSetMotionUnit_IIHandler")]
		public virtual unsafe int _systemSetMotionUnit (int HorizontalUnit, int VerticalUnit)
		{
			// (II)I: HorizontalUnit then VerticalUnit.
			const string __id = "_systemSetMotionUnit.(II)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Horizontal goes first and vertical second, matching the Java order.
				__args [0] = new JniArgumentValue (HorizontalUnit);
				__args [1] = new JniArgumentValue (VerticalUnit);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				// Returns the Java int.
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the motion-unit callback.
		/// </summary>
		static Delegate cb__systemSetMotionUnit_II;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _systemSetMotionUnit.
		/// </summary>
		static Delegate Get_systemSetMotionUnit_IIHandler ()
		{
			if (cb__systemSetMotionUnit_II == null)
				cb__systemSetMotionUnit_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_I) n__systemSetMotionUnit_II);
			return cb__systemSetMotionUnit_II;
		}

		/// <summary>
		/// Callback forwarding both units.
		/// </summary>
		static int n__systemSetMotionUnit_II (IntPtr jnienv, IntPtr native__this, int HorizontalUnit, int VerticalUnit)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._systemSetMotionUnit (HorizontalUnit, VerticalUnit);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_textEnterOrQuitColorPrint' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("_textEnterOrQuitColorPrint", "(I)I", "Get_textEnterOrQuitColorPrint_IHandler")]
		public virtual unsafe int _textEnterOrQuitColorPrint (int ColorPrint)
		{
			const string __id = "_textEnterOrQuitColorPrint.(I)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// ColorPrint is forwarded as given.
				__args [0] = new JniArgumentValue (ColorPrint);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the color-print toggle callback.
		/// </summary>
		static Delegate cb__textEnterOrQuitColorPrint_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _textEnterOrQuitColorPrint.
		/// </summary>
		static Delegate Get_textEnterOrQuitColorPrint_IHandler ()
		{
			if (cb__textEnterOrQuitColorPrint_I == null)
				cb__textEnterOrQuitColorPrint_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n__textEnterOrQuitColorPrint_I);
			return cb__textEnterOrQuitColorPrint_I;
		}

		/// <summary>
		/// Forwards ColorPrint from Java.
		/// </summary>
		static int n__textEnterOrQuitColorPrint_I (IntPtr jnienv, IntPtr native__this, int ColorPrint)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._textEnterOrQuitColorPrint (ColorPrint);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_textSelectCharSet' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("_textSelectCharSet", "(I)I", "Get_textSelectCharSet_IHandler")]
		public virtual unsafe int _textSelectCharSet (int CharSet)
		{
			const string __id = "_textSelectCharSet.(I)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// CharSet travels as a single jint.
				__args [0] = new JniArgumentValue (CharSet);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the character-set callback.
		/// </summary>
		static Delegate cb__textSelectCharSet_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _textSelectCharSet.
		/// </summary>
		static Delegate Get_textSelectCharSet_IHandler ()
		{
			if (cb__textSelectCharSet_I == null)
				cb__textSelectCharSet_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n__textSelectCharSet_I);
			return cb__textSelectCharSet_I;
		}

		/// <summary>
		/// Forwards CharSet from Java.
		/// </summary>
		static int n__textSelectCharSet_I (IntPtr jnienv, IntPtr native__this, int CharSet)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._textSelectCharSet (CharSet);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_textSelectCodePage' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("_textSelectCodePage", "(I)I", "Get_textSelectCodePage_IHandler")]
		public virtual unsafe int _textSelectCodePage (int CodePage)
		{
			const string __id = "_textSelectCodePage.(I)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// CodePage is passed without mapping or checks.
				__args [0] = new JniArgumentValue (CodePage);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the code-page callback.
		/// </summary>
		static Delegate cb__textSelectCodePage_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _textSelectCodePage.
		/// </summary>
		static Delegate Get_textSelectCodePage_IHandler ()
		{
			if (cb__textSelectCodePage_I == null)
				cb__textSelectCodePage_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n__textSelectCodePage_I);
			return cb__textSelectCodePage_I;
		}

		/// <summary>
		/// Forwards CodePage from Java.
		/// </summary>
		static int n__textSelectCodePage_I (IntPtr jnienv, IntPtr native__this, int CodePage)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._textSelectCodePage (CodePage);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_textSelectFontMagnifyTimes' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("_textSelectFontMagnifyTimes", "(II)I", "Get_textSelectFontMagnifyTimes_IIHandler")]
		public virtual unsafe int _textSelectFontMagnifyTimes (int HorizontalTimes, int VerticalTimes)
		{
			// (II)I: HorizontalTimes then VerticalTimes.
			const string __id = "_textSelectFontMagnifyTimes.(II)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Horizontal takes slot 0 and vertical slot 1.
				__args [0] = new JniArgumentValue (HorizontalTimes);
				__args [1] = new JniArgumentValue (VerticalTimes);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				// Returns the Java int.
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the magnification callback.
		/// </summary>
		static Delegate cb__textSelectFontMagnifyTimes_II;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _textSelectFontMagnifyTimes.
		/// </summary>
		static Delegate Get_textSelectFontMagnifyTimes_IIHandler ()
		{
			if (cb__textSelectFontMagnifyTimes_II == null)
				cb__textSelectFontMagnifyTimes_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_I) n__textSelectFontMagnifyTimes_II);
			return cb__textSelectFontMagnifyTimes_II;
		}

		/// <summary>
		/// Callback forwarding both factors.
		/// </summary>
		static int n__textSelectFontMagnifyTimes_II (IntPtr jnienv, IntPtr native__this, int HorizontalTimes, int VerticalTimes)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._textSelectFontMagnifyTimes (HorizontalTimes, VerticalTimes);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_textSelectFontType' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("_textSelectFontType", "(I)I", "Get_textSelectFontType_IHandler")]
		public virtual unsafe int _textSelectFontType (int FontType)
		{
			const string __id = "_textSelectFontType.(I)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// FontType is passed as a plain int.
				__args [0] = new JniArgumentValue (FontType);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the font-type callback.
		/// </summary>
		static Delegate cb__textSelectFontType_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _textSelectFontType.
		/// </summary>
		static Delegate Get_textSelectFontType_IHandler ()
		{
			if (cb__textSelectFontType_I == null)
				cb__textSelectFontType_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n__textSelectFontType_I);
			return cb__textSelectFontType_I;
		}

		/// <summary>
		/// Forwards FontType from Java.
		/// </summary>
		static int n__textSelectFontType_I (IntPtr jnienv, IntPtr native__this, int FontType)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._textSelectFontType (FontType);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_textSetCharacterSpace' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("_textSetCharacterSpace", "(III)I", "Get_textSetCharacterSpace_IIIHandler")]
		public virtual unsafe int _textSetCharacterSpace (int LeftSpace, int RightSpace, int Mode)
		{
			// (III)I: LeftSpace, RightSpace and Mode.
			const string __id = "_textSetCharacterSpace.(III)I";
			try {
				// Three slots in declaration order.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (LeftSpace);
				__args [1] = new JniArgumentValue (RightSpace);
				__args [2] = new JniArgumentValue (Mode);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				// Returns the Java result unchanged.
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the character-space callback.
		/// </summary>
		static Delegate cb__textSetCharacterSpace_III;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _textSetCharacterSpace.
		/// </summary>
		static Delegate Get_textSetCharacterSpace_IIIHandler ()
		{
			if (cb__textSetCharacterSpace_III == null)
				cb__textSetCharacterSpace_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIII_I) n__textSetCharacterSpace_III);
			return cb__textSetCharacterSpace_III;
		}

		/// <summary>
		/// Callback forwarding the three ints.
		/// </summary>
		static int n__textSetCharacterSpace_III (IntPtr jnienv, IntPtr native__this, int LeftSpace, int RightSpace, int Mode)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._textSetCharacterSpace (LeftSpace, RightSpace, Mode);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_textSetColorPrint' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("_textSetColorPrint", "(I)I", "Get_textSetColorPrint_IHandler")]
		public virtual unsafe int _textSetColorPrint (int Color)
		{
			const string __id = "_textSetColorPrint.(I)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Color is an int here, not an Android Color object, so no conversion takes place.
				__args [0] = new JniArgumentValue (Color);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the color-print callback.
		/// </summary>
		static Delegate cb__textSetColorPrint_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _textSetColorPrint.
		/// </summary>
		static Delegate Get_textSetColorPrint_IHandler ()
		{
			if (cb__textSetColorPrint_I == null)
				cb__textSetColorPrint_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n__textSetColorPrint_I);
			return cb__textSetColorPrint_I;
		}

		/// <summary>
		/// Forwards Color from Java.
		/// </summary>
		static int n__textSetColorPrint_I (IntPtr jnienv, IntPtr native__this, int Color)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._textSetColorPrint (Color);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_textSetLineHeight' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("_textSetLineHeight", "(I)I", "Get_textSetLineHeight_IHandler")]
		public virtual unsafe int _textSetLineHeight (int Height)
		{
			const string __id = "_textSetLineHeight.(I)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Height is forwarded unchanged.
				__args [0] = new JniArgumentValue (Height);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the line-height callback.
		/// </summary>
		static Delegate cb__textSetLineHeight_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _textSetLineHeight.
		/// </summary>
		static Delegate Get_textSetLineHeight_IHandler ()
		{
			if (cb__textSetLineHeight_I == null)
				cb__textSetLineHeight_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n__textSetLineHeight_I);
			return cb__textSetLineHeight_I;
		}

		/// <summary>
		/// Forwards Height from Java.
		/// </summary>
		static int n__textSetLineHeight_I (IntPtr jnienv, IntPtr native__this, int Height)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._textSetLineHeight (Height);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_textStandardModeAlignment' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("_textStandardModeAlignment", "(I)I", "Get_textStandardModeAlignment_IHandler")]
		public virtual unsafe int _textStandardModeAlignment (int Alignment)
		{
			const string __id = "_textStandardModeAlignment.(I)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Alignment is passed as a plain int.
				__args [0] = new JniArgumentValue (Alignment);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the alignment callback.
		/// </summary>
		static Delegate cb__textStandardModeAlignment_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _textStandardModeAlignment.
		/// </summary>
		static Delegate Get_textStandardModeAlignment_IHandler ()
		{
			if (cb__textStandardModeAlignment_I == null)
				cb__textStandardModeAlignment_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n__textStandardModeAlignment_I);
			return cb__textStandardModeAlignment_I;
		}

		/// <summary>
		/// Forwards Alignment from Java.
		/// </summary>
		static int n__textStandardModeAlignment_I (IntPtr jnienv, IntPtr native__this, int Alignment)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._textStandardModeAlignment (Alignment);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_textStandardModeRotate' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("_textStandardModeRotate", "(I)I", "Get_textStandardModeRotate_IHandler")]
		public virtual unsafe int _textStandardModeRotate (int Rotate)
		{
			const string __id = "_textStandardModeRotate.(I)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Rotate is passed without validation.
				__args [0] = new JniArgumentValue (Rotate);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the rotate callback.
		/// </summary>
		static Delegate cb__textStandardModeRotate_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _textStandardModeRotate.
		/// </summary>
		static Delegate Get_textStandardModeRotate_IHandler ()
		{
			if (cb__textStandardModeRotate_I == null)
				cb__textStandardModeRotate_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n__textStandardModeRotate_I);
			return cb__textStandardModeRotate_I;
		}

		/// <summary>
		/// Forwards Rotate from Java.
		/// </summary>
		static int n__textStandardModeRotate_I (IntPtr jnienv, IntPtr native__this, int Rotate)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._textStandardModeRotate (Rotate);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_textStandardModeUpsideDown' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("_textStandardModeUpsideDown", "(I)I", "Get_textStandardModeUpsideDown_IHandler")]
		public virtual unsafe int _textStandardModeUpsideDown (int UpsideDown)
		{
			const string __id = "_textStandardModeUpsideDown.(I)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// UpsideDown travels as a jint rather than a boolean, so any int value reaches
				// Java.
				__args [0] = new JniArgumentValue (UpsideDown);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the upside-down callback.
		/// </summary>
		static Delegate cb__textStandardModeUpsideDown_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _textStandardModeUpsideDown.
		/// </summary>
		static Delegate Get_textStandardModeUpsideDown_IHandler ()
		{
			if (cb__textStandardModeUpsideDown_I == null)
				cb__textStandardModeUpsideDown_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n__textStandardModeUpsideDown_I);
			return cb__textStandardModeUpsideDown_I;
		}

		/// <summary>
		/// Forwards UpsideDown from Java.
		/// </summary>
		static int n__textStandardModeUpsideDown_I (IntPtr jnienv, IntPtr native__this, int UpsideDown)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._textStandardModeUpsideDown (UpsideDown);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_textStyleBold' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("_textStyleBold", "(I)I", "Get_textStyleBold_IHandler")]
		public virtual unsafe int _textStyleBold (int Bold)
		{
			const string __id = "_textStyleBold.(I)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Bold is an int flag passed unchanged.
				__args [0] = new JniArgumentValue (Bold);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the bold callback.
		/// </summary>
		static Delegate cb__textStyleBold_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _textStyleBold.
		/// </summary>
		static Delegate Get_textStyleBold_IHandler ()
		{
			if (cb__textStyleBold_I == null)
				cb__textStyleBold_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n__textStyleBold_I);
			return cb__textStyleBold_I;
		}

		/// <summary>
		/// Forwards Bold from Java.
		/// </summary>
		static int n__textStyleBold_I (IntPtr jnienv, IntPtr native__this, int Bold)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._textStyleBold (Bold);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_textStyleReverse' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("_textStyleReverse", "(I)I", "Get_textStyleReverse_IHandler")]
		public virtual unsafe int _textStyleReverse (int Reverse)
		{
			const string __id = "_textStyleReverse.(I)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Reverse is passed as a plain int.
				__args [0] = new JniArgumentValue (Reverse);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the reverse callback.
		/// </summary>
		static Delegate cb__textStyleReverse_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _textStyleReverse.
		/// </summary>
		static Delegate Get_textStyleReverse_IHandler ()
		{
			if (cb__textStyleReverse_I == null)
				cb__textStyleReverse_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n__textStyleReverse_I);
			return cb__textStyleReverse_I;
		}

		/// <summary>
		/// Forwards Reverse from Java.
		/// </summary>
		static int n__textStyleReverse_I (IntPtr jnienv, IntPtr native__this, int Reverse)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._textStyleReverse (Reverse);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_textStyleSmooth' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("_textStyleSmooth", "(I)I", "Get_textStyleSmooth_IHandler")]
		public virtual unsafe int _textStyleSmooth (int Smooth)
		{
			const string __id = "_textStyleSmooth.(I)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Smooth is forwarded unchanged.
				__args [0] = new JniArgumentValue (Smooth);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the smooth callback.
		/// </summary>
		static Delegate cb__textStyleSmooth_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _textStyleSmooth.
		/// </summary>
		static Delegate Get_textStyleSmooth_IHandler ()
		{
			if (cb__textStyleSmooth_I == null)
				cb__textStyleSmooth_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n__textStyleSmooth_I);
			return cb__textStyleSmooth_I;
		}

		/// <summary>
		/// Forwards Smooth from Java.
		/// </summary>
		static int n__textStyleSmooth_I (IntPtr jnienv, IntPtr native__this, int Smooth)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._textStyleSmooth (Smooth);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_textStyleUnderline' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("_textStyleUnderline", "(II)I", "Get_textStyleUnderline_IIHandler")]
		public virtual unsafe int _textStyleUnderline (int Underline, int font_type)
		{
			// (II)I: Underline then font_type.
			const string __id = "_textStyleUnderline.(II)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Underline takes slot 0 and font_type slot 1.
				__args [0] = new JniArgumentValue (Underline);
				__args [1] = new JniArgumentValue (font_type);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				// Returns the Java int.
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the underline callback.
		/// </summary>
		static Delegate cb__textStyleUnderline_II;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _textStyleUnderline.
		/// </summary>
		static Delegate Get_textStyleUnderline_IIHandler ()
		{
			if (cb__textStyleUnderline_II == null)
				cb__textStyleUnderline_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_I) n__textStyleUnderline_II);
			return cb__textStyleUnderline_II;
		}

		/// <summary>
		/// Callback forwarding both ints.
		/// </summary>
		static int n__textStyleUnderline_II (IntPtr jnienv, IntPtr native__this, int Underline, int font_type)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._textStyleUnderline (Underline, font_type);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_textUserDefinedCharacterCancel' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("_textUserDefinedCharacterCancel", "(I)I", "Get_textUserDefinedCharacterCancel_IHandler")]
		public virtual unsafe int _textUserDefinedCharacterCancel (int CharCode)
		{
			const string __id = "_textUserDefinedCharacterCancel.(I)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// CharCode is passed as a plain int.
				__args [0] = new JniArgumentValue (CharCode);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the user-defined cancel callback.
		/// </summary>
		static Delegate cb__textUserDefinedCharacterCancel_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _textUserDefinedCharacterCancel.
		/// </summary>
		static Delegate Get_textUserDefinedCharacterCancel_IHandler ()
		{
			if (cb__textUserDefinedCharacterCancel_I == null)
				cb__textUserDefinedCharacterCancel_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n__textUserDefinedCharacterCancel_I);
			return cb__textUserDefinedCharacterCancel_I;
		}

		/// <summary>
		/// Forwards CharCode from Java.
		/// </summary>
		static int n__textUserDefinedCharacterCancel_I (IntPtr jnienv, IntPtr native__this, int CharCode)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._textUserDefinedCharacterCancel (CharCode);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_textUserDefinedCharacterDefine' and count(parameter)=5 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='android.graphics.Bitmap[]']]"
		[Register ("_textUserDefinedCharacterDefine", "(IIII[Landroid/graphics/Bitmap;)I", "Get_textUserDefinedCharacterDefine_IIIIarrayLandroid_graphics_Bitmap_Handler")]
		public virtual unsafe int _textUserDefinedCharacterDefine (int BytesOfHeight, int DotsOfWidth, int StartingCode, int EndingCode, global::Android.Graphics.Bitmap?[] image)
		{
			// (IIII[Landroid/graphics/Bitmap;)I: four ints followed by a Bitmap array, an int out.
			const string __id = "_textUserDefinedCharacterDefine.(IIII[Landroid/graphics/Bitmap;)I";
			// The Bitmap array becomes a Java Bitmap[] whose elements refer to the same Java
			// bitmaps; null elements stay null.
			IntPtr native_image = JNIEnv.NewArray (image);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (BytesOfHeight);
				__args [1] = new JniArgumentValue (DotsOfWidth);
				__args [2] = new JniArgumentValue (StartingCode);
				__args [3] = new JniArgumentValue (EndingCode);
				// The array handle goes in the last slot, after the four ints, matching the
				// descriptor.
				__args [4] = new JniArgumentValue (native_image);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				// Nothing here relates StartingCode, EndingCode and the array length; all are
				// passed as given.
				return __rm;
			} finally {
				if (image != null) {
					// Refreshes image from the Java array, so any slot Java replaced shows its new
					// Bitmap.
					JNIEnv.CopyArray (native_image, image);
					JNIEnv.DeleteLocalRef (native_image);
				}
				// Keeps the array and the wrappers it holds reachable until cleanup is finished.
				GC.KeepAlive (image);
			}
		}

		/// <summary>
		/// Delegate cache for the user-defined define callback.
		/// </summary>
		static Delegate cb__textUserDefinedCharacterDefine_IIIIarrayLandroid_graphics_Bitmap_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _textUserDefinedCharacterDefine.
		/// </summary>
		static Delegate Get_textUserDefinedCharacterDefine_IIIIarrayLandroid_graphics_Bitmap_Handler ()
		{
			if (cb__textUserDefinedCharacterDefine_IIIIarrayLandroid_graphics_Bitmap_ == null)
				cb__textUserDefinedCharacterDefine_IIIIarrayLandroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIIIL_I) n__textUserDefinedCharacterDefine_IIIIarrayLandroid_graphics_Bitmap_);
			return cb__textUserDefinedCharacterDefine_IIIIarrayLandroid_graphics_Bitmap_;
		}

		/// <summary>
		/// Callback carrying four ints and a Bitmap[] handle.
		/// </summary>
		static int n__textUserDefinedCharacterDefine_IIIIarrayLandroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, int BytesOfHeight, int DotsOfWidth, int StartingCode, int EndingCode, IntPtr native_image)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Builds a managed array of Bitmap wrappers from the Java array, or null for a null
			// handle.
			global::Android.Graphics.Bitmap?[]? image = (global::Android.Graphics.Bitmap?[]?) JNIEnv.GetArray (native_image, JniHandleOwnership.DoNotTransfer, typeof (global::Android.Graphics.Bitmap));
			int __ret = __this._textUserDefinedCharacterDefine (BytesOfHeight, DotsOfWidth, StartingCode, EndingCode, image!);
			// Pushes the override's slot changes back into the Java array.
			if (image != null)
				JNIEnv.CopyArray (image, native_image);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='_textUserDefinedCharacterEnable' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("_textUserDefinedCharacterEnable", "(I)I", "Get_textUserDefinedCharacterEnable_IHandler")]
		public virtual unsafe int _textUserDefinedCharacterEnable (int Enable)
		{
			const string __id = "_textUserDefinedCharacterEnable.(I)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Enable is an int, not a boolean, and is forwarded unchanged.
				__args [0] = new JniArgumentValue (Enable);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the user-defined enable callback.
		/// </summary>
		static Delegate cb__textUserDefinedCharacterEnable_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of _textUserDefinedCharacterEnable.
		/// </summary>
		static Delegate Get_textUserDefinedCharacterEnable_IHandler ()
		{
			if (cb__textUserDefinedCharacterEnable_I == null)
				cb__textUserDefinedCharacterEnable_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n__textUserDefinedCharacterEnable_I);
			return cb__textUserDefinedCharacterEnable_I;
		}

		/// <summary>
		/// Forwards Enable from Java.
		/// </summary>
		static int n__textUserDefinedCharacterEnable_I (IntPtr jnienv, IntPtr native__this, int Enable)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this._textUserDefinedCharacterEnable (Enable);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='byte2hex' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("byte2hex", "([B)Ljava/lang/String;", "GetByte2hex_arrayBHandler")]
		public virtual unsafe string? Byte2hex (byte[] buffer)
		{
			// ([B)Ljava/lang/String;: a byte array in, a Java String out. The Java name is
			// lower-case byte2hex while the managed name is Byte2hex; the key uses the Java name.
			const string __id = "byte2hex.([B)Ljava/lang/String;";
			// The bytes are copied into a new Java array for the call.
			IntPtr native_buffer = JNIEnv.NewArray (buffer);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_buffer);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// GetString with TransferLocalRef copies the Java string into a managed string and
				// releases the local reference; a null Java result becomes null, which the string?
				// return type allows.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (buffer != null) {
					// The buffer is copied back as in the other array methods, so the caller's
					// array reflects any change made on the Java side.
					JNIEnv.CopyArray (native_buffer, buffer);
					JNIEnv.DeleteLocalRef (native_buffer);
				}
				// Keeps the buffer alive through copy-back.
				GC.KeepAlive (buffer);
			}
		}

		/// <summary>
		/// Delegate cache for the Byte2hex callback.
		/// </summary>
		static Delegate cb_byte2hex_arrayB;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of Byte2hex.
		/// </summary>
		static Delegate GetByte2hex_arrayBHandler ()
		{
			if (cb_byte2hex_arrayB == null)
				cb_byte2hex_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Byte2hex_arrayB);
			return cb_byte2hex_arrayB;
		}

		/// <summary>
		/// Callback returning a Java String reference built from the override's result.
		/// </summary>
		static IntPtr n_Byte2hex_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_buffer)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Managed copy of the incoming Java byte array.
			byte[] buffer = (byte[]) JNIEnv.GetArray (native_buffer, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// NewString turns the override's string into a local reference, which is the native
			// method's return value and is freed by JNI when the method returns.
			IntPtr __ret = JNIEnv.NewString (__this.Byte2hex (buffer));
			// Copies the override's changes to the buffer back into the Java array.
			if (buffer != null)
				JNIEnv.CopyArray (buffer, native_buffer);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/method[@name='recordCommunicationData' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register ("recordCommunicationData", "(Landroid/content/Context;ILjava/lang/String;)I", "GetRecordCommunicationData_Landroid_content_Context_ILjava_lang_String_Handler")]
		public virtual unsafe int RecordCommunicationData (global::Android.Content.Context contexts, int IsRecord, string FileName)
		{
			// (Landroid/content/Context;ILjava/lang/String;)I: the same shape as LogTrace, but
			// keyed to the Java method recordCommunicationData.
			const string __id = "recordCommunicationData.(Landroid/content/Context;ILjava/lang/String;)I";
			// FileName is copied into a Java string and freed in the finally block.
			IntPtr native_FileName = JNIEnv.NewString (FileName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null Context is sent as a JNI null.
				__args [0] = new JniArgumentValue ((contexts == null) ? IntPtr.Zero : ((global::Java.Lang.Object) contexts).Handle);
				__args [1] = new JniArgumentValue (IsRecord);
				__args [2] = new JniArgumentValue (native_FileName);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				// Returns the Java int unchanged.
				return __rm;
			} finally {
				// Releases the Java file-name string on every path.
				JNIEnv.DeleteLocalRef (native_FileName);
				// Keeps the Context wrapper alive until Java is done with its handle.
				GC.KeepAlive (contexts);
			}
		}

		/// <summary>
		/// Delegate cache for the recordCommunicationData callback.
		/// </summary>
		static Delegate cb_recordCommunicationData_Landroid_content_Context_ILjava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for overrides of RecordCommunicationData.
		/// </summary>
		static Delegate GetRecordCommunicationData_Landroid_content_Context_ILjava_lang_String_Handler ()
		{
			if (cb_recordCommunicationData_Landroid_content_Context_ILjava_lang_String_ == null)
				cb_recordCommunicationData_Landroid_content_Context_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_I) n_RecordCommunicationData_Landroid_content_Context_ILjava_lang_String_);
			return cb_recordCommunicationData_Landroid_content_Context_ILjava_lang_String_;
		}

		/// <summary>
		/// Callback carrying the Context handle, an int and a String handle.
		/// </summary>
		static int n_RecordCommunicationData_Landroid_content_Context_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_contexts, int IsRecord, IntPtr native_FileName)
		{
			global::POSSDK.POSCommand __this = global::Java.Lang.Object.GetObject<global::POSSDK.POSCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Java Context without taking ownership; a null handle would still yield
			// null despite the operator.
			global::Android.Content.Context contexts = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_contexts, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java string into a managed one for the override.
			string FileName = JNIEnv.GetString (native_FileName, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.RecordCommunicationData (contexts, IsRecord, FileName);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath constructor reference: path="/api/package[@name='POSSDK']/class[@name='POSCommand']/constructor[@name='POSCommand' and count(parameter)=1 and parameter[1][@type='POSAPI.POSInterfaceAPI']]"
		[Register (".ctor", "(LPOSAPI/POSInterfaceAPI;)V", "")]
		public unsafe POSCommand (global::POSAPI.POSInterfaceAPI? pos_intface) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when the runtime builds this object because a managed
			// subclass was constructed from Java. Returning here keeps a second Java object from
			// being created.
			if (Handle != IntPtr.Zero)
				return;

			// The base constructor ran with no handle, so the Java object is created in three
			// steps: start, attach, finish.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The interface object is passed by its handle, or as a JNI null when pos_intface
				// is null.
				__args [0] = new JniArgumentValue (pos_intface == null ? IntPtr.Zero : ((global::Java.Lang.Object) pos_intface).Handle);
				// StartCreateInstance allocates a Java object for GetType(). For POSCommand itself
				// that is POSSDK/POSCommand; for a managed subclass it is the subclass's own Java
				// type, so Java calls can reach its overrides.
				var __r = _members.InstanceMethods.StartCreateInstance ("(LPOSAPI/POSInterfaceAPI;)V", GetType (), __args);
				// SetHandle takes over the new reference before the Java constructor runs. If that
				// constructor calls an overridden method back into managed code, the peer for this
				// object can then already be found.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor with the same signature and arguments on the object
				// allocated above.
				_members.InstanceMethods.FinishCreateInstance ("(LPOSAPI/POSInterfaceAPI;)V", this, __args);
			} finally {
				// Keeps pos_intface alive until the Java constructor has finished with its handle.
				GC.KeepAlive (pos_intface);
			}
		}
	}
}
