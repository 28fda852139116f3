/*
 * Declares the P/Invoke entry points into the native print engine library. A run follows the
 * handle. A Create...PrintProvider entry fills a CreatorHandle through its ref parameter, and the
 * option, preprocessing, print and result entries then take that handle, so none of them can do
 * work before a provider exists. Providers are built either from a file name or from a live COM
 * document object. PDFCreatorClosePrintProvider releases the handle, so no handle-taking call
 * should follow it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Welvitor.PdfCommon.Net.Enums;

namespace Welvitor.PdfCommon.Net.Api.Creator
{
    /// <summary>
    /// Internal and static, so only this assembly reaches these entries. Each is a bare extern,
    /// with no argument checks on the managed side before the native call.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// All entries use cdecl and UTF-16 strings. They return an EngineState code and do not
        /// throw for engine errors.
        /// </summary>
        [DllImport("Framework11.dll", CallingConvention = CallingConvention.Cdecl), SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId="PDF", Justification="Native code dependencies")]
        internal static extern EngineState PDFCreatorSetTargetPrinter([MarshalAs(UnmanagedType.LPWStr)] string name);

        /// <summary>
        /// handle is passed by ref so the native side can fill in the new engine handle.
        /// </summary>
        [DllImport("Framework11.dll", CallingConvention = CallingConvention.Cdecl), SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId="PDF", Justification="Native code dependencies")]
        internal static extern EngineState PDFCreatorCreateDefaultPrintProvider([MarshalAs(UnmanagedType.LPWStr)] string fileName, ref CreatorHandle handle);

        /// <summary>
        /// Has the same signature as the default-provider entry and also fills handle by ref. Any
        /// difference between the two providers lies only in native code.
        /// </summary>
        [DllImport("Framework11.dll", CallingConvention = CallingConvention.Cdecl), SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId="PDF", Justification="Native code dependencies")]
        internal static extern EngineState PDFCreatorCreatePrintProvider([MarshalAs(UnmanagedType.LPWStr)] string fileName, ref CreatorHandle handle);

        /// <summary>
        /// value is passed by ref as an object, which by default marshals as a VARIANT. The native
        /// side can therefore replace it with whatever type the option holds, and the caller reads
        /// it from the variable after the call.
        /// </summary>
        [DllImport("Framework11.dll", CallingConvention = CallingConvention.Cdecl), SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId="PDF", Justification="Native code dependencies")]
        internal static extern EngineState PDFCreatorGetOption(CreatorHandle handle, [MarshalAs(UnmanagedType.LPWStr)] string option, ref object value);

        /// <summary>
        /// UnmanagedType.Struct marshals the boxed value as a VARIANT, so the managed type of value
        /// decides the variant type the engine receives.
        /// </summary>
        [DllImport("Framework11.dll", CallingConvention = CallingConvention.Cdecl), SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId="PDF", Justification="Native code dependencies")]
        internal static extern EngineState PDFCreatorSetOption(CreatorHandle handle, [MarshalAs(UnmanagedType.LPWStr)] string option, [MarshalAs(UnmanagedType.Struct)] object value);

        /// <summary>
        /// Loads a set of options from a file instead of one option at a time. It needs a handle,
        /// so it can only run once a provider has been created.
        /// </summary>
        [DllImport("Framework11.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern EngineState PDFCreatorLoadOptionFile(CreatorHandle handle, [MarshalAs(UnmanagedType.LPWStr)] string fileName);

        /// <summary>
        /// While this runs, the engine may call the delegate given to
        /// PDFCreatorSetProgressCallback. A callback meant to see progress has to be set before
        /// this call.
        /// </summary>
        [DllImport("Framework11.dll", CallingConvention = CallingConvention.Cdecl), SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId="PDF", Justification="Native code dependencies")]
        internal static extern EngineState PDFCreatorPrint(CreatorHandle handle);

        /// <summary>
        /// Takes a raw IntPtr because it is the release call for the handle.
        /// </summary>
        [DllImport("Framework11.dll", CallingConvention = CallingConvention.Cdecl), SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId="PDF", Justification="Native code dependencies")]
        internal static extern EngineState PDFCreatorClosePrintProvider(IntPtr handle);

        /// <summary>
        /// result receives the engine's creation code as a plain int, and the caller maps it to an
        /// enum. The value should be used only when the returned EngineState reports success.
        /// </summary>
        [DllImport("Framework11.dll", CallingConvention = CallingConvention.Cdecl), SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId="PDF", Justification="Native code dependencies")]
        internal static extern EngineState PDFCreatorGetCreationResult(CreatorHandle handle, ref int result);

        /// <summary>
        /// The delegate must stay referenced on the managed side for as long as the engine may call
        /// it, or the garbage collector can collect it.
        /// </summary>
        [DllImport("Framework11.dll", CallingConvention = CallingConvention.Cdecl), SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId="PDF", Justification="Native code dependencies")]
        internal static extern EngineState PDFCreatorSetProgressCallback(IntPtr handle, Progress progressCallback);

        /// <summary>
        /// File-name variant: the engine opens the document itself from the given path.
        /// </summary>
        [DllImport("Framework11.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern EngineState PDFCreatorCreateMSWordPrintProviderFromFile([MarshalAs(UnmanagedType.LPWStr)] string fileName, ref CreatorHandle handle);

        /// <summary>
        /// The document is passed as its IUnknown COM interface.
        /// </summary>
        [DllImport("Framework11.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern EngineState PDFCreatorCreateMSWordPrintProvider([MarshalAs(UnmanagedType.IUnknown)] object pWordDocument, ref CreatorHandle handle);

        /// <summary>
        /// Takes an existing handle plus the name of an XML file, so it can only run after a
        /// provider handle has been created.
        /// </summary>
        [DllImport("Framework11.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern EngineState PDFCreatorCreatePreProcessWordDocument(CreatorHandle handle, [MarshalAs(UnmanagedType.LPWStr)] string xmlFileName);

        /// <summary>
        /// File-name variant, filling handle by ref like the other provider entries.
        /// </summary>
        [DllImport("Framework11.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern EngineState PDFCreatorCreateExcelPrintProviderFromFile([MarshalAs(UnmanagedType.LPWStr)] string fileName, ref CreatorHandle handle);

        /// <summary>
        /// Same shape as the other preprocessing entry: an existing handle plus an XML file name.
        /// </summary>
        [DllImport("Framework11.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern EngineState PDFCreatorCreatePreProcessExcelDocument(CreatorHandle handle, [MarshalAs(UnmanagedType.LPWStr)] string xmlFileName);

        /// <summary>
        /// Document-object variant. The object is marshaled as IUnknown, so it must be a COM object
        /// and not a path string.
        /// </summary>
        [DllImport("Framework11.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern EngineState PDFCreatorCreateExcelPrintProvider([MarshalAs(UnmanagedType.IUnknown)] object pExcelDocument, ref CreatorHandle handle);

        /// <summary>
        /// File-name variant, filling handle by ref.
        /// </summary>
        [DllImport("Framework11.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern EngineState PDFCreatorCreatePowerPointPrintProviderFromFile([MarshalAs(UnmanagedType.LPWStr)] string fileName, ref CreatorHandle handle);

        /// <summary>
        /// Document-object variant, marshaled as IUnknown like the other COM-object entries.
        /// </summary>
        [DllImport("Framework11.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern EngineState PDFCreatorCreatePowerPointPrintProvider([MarshalAs(UnmanagedType.IUnknown)] object pPowerPointDocument, ref CreatorHandle handle);

        /// <summary>
        /// Only a file-name variant is declared for this kind of input, with no document-object
        /// entry.
        /// </summary>
        [DllImport("Framework11.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern EngineState PDFCreatorCreateHtmlPrintProviderFromFile([MarshalAs(UnmanagedType.LPWStr)] string fileName, ref CreatorHandle handle);

        /// <summary>
        /// Only a file-name variant is declared for this kind of input. The path goes over as a
        /// UTF-16 string.
        /// </summary>
        [DllImport("Framework11.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern EngineState PDFCreatorCreateImagePrintProviderFromFile([MarshalAs(UnmanagedType.LPWStr)] string fileName, ref CreatorHandle handle);

        /// <summary>
        /// File-name variant, filling handle by ref.
        /// </summary>
        [DllImport("Framework11.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern EngineState PDFCreatorCreateMSOutlookPrintProviderFromFile([MarshalAs(UnmanagedType.LPWStr)] string fileName, ref CreatorHandle handle);

        /// <summary>
        /// Document-object variant. The object is marshaled as IUnknown like the other COM-object
        /// entries.
        /// </summary>
        [DllImport("Framework11.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern EngineState PDFCreatorCreateMSOutlookPrintProvider([MarshalAs(UnmanagedType.IUnknown)] object pWordDocument, ref CreatorHandle handle);

        /// <summary>
        /// Batch start and close take no handle and act on the engine as a whole.
        /// </summary>
        [DllImport("Framework11.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern EngineState PDFCreatorStartBatch();

        /// <summary>
        /// The counterpart of PDFCreatorStartBatch. Like it, this entry has no parameters at all.
        /// </summary>
        [DllImport("Framework11.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern EngineState PDFCreatorCloseBatch();

        /// <summary>
        /// Takes only an event name as a UTF-16 string and no handle, so calling it does not depend
        /// on an open provider.
        /// </summary>
        [DllImport("Framework11.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern EngineState RaiseKissEventCreationSuccess([MarshalAs(UnmanagedType.LPWStr)] string sEventName);

        /// <summary>
        /// Same as the entry above, with a second UTF-16 string carrying the language name.
        /// </summary>
        [DllImport("Framework11.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern EngineState RaiseKissEventCreationSuccessWithLanguageInfo([MarshalAs(UnmanagedType.LPWStr)] string sEventName, [MarshalAs(UnmanagedType.LPWStr)] string sLangName);
    }
}
