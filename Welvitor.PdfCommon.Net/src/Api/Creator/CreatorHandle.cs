using Microsoft.Win32.SafeHandles;
using Welvitor.PdfCommon.Net.Enums;

namespace Welvitor.PdfCommon.Net.Api.Creator
{
    /// <summary>
    /// The engine handle. Zero and -1 are invalid; releasing a valid one closes its print provider.
    /// </summary>
    public sealed class CreatorHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        /// <summary>
        /// Used by the marshaller when the engine hands back a new handle.
        /// </summary>
        public CreatorHandle() : base(true) { }

        public EngineState AttachCallback(Progress progress)
        {
            return NativeMethods.PDFCreatorSetProgressCallback(handle, progress);
        }

        protected override bool ReleaseHandle()
        {
            return NativeMethods.PDFCreatorClosePrintProvider(handle) == EngineState.Success;
        }
    }
}
