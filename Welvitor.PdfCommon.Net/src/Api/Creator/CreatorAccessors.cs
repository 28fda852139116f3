/*
 * Wraps each native creator function in Call, which returns the function's EngineState and logs
 * and rethrows any exception. The ModuleIdentification argument is used only to attribute a logged
 * exception and is never passed to the native side. The handle that CreateSmart fills in has the
 * same type the other handle-taking methods receive.
 */
using System;
using Welvitor.PdfCommon.Net.Enums;

namespace Welvitor.PdfCommon.Net.Api.Creator
{
    /// <summary>
    /// Forwards each call to its native entry. An exception from the native side is logged and
    /// rethrown.
    /// </summary>
    public static class CreatorAccessors
    {
        public static EngineState SetTargetPrinter(ModuleIdentification identification, string name)
        {
            return Call(identification, () => NativeMethods.PDFCreatorSetTargetPrinter(name));
        }

        public static EngineState CreateSmart(ModuleIdentification identification, string fileName, ref CreatorHandle handle)
        {
            // A lambda cannot capture a ref parameter, so the handle is copied to a local, updated
            // by the native call and copied back. If the call throws, the caller's handle stays
            // unchanged.
            var created = handle;
            var engineState = Call(identification, () => NativeMethods.PDFCreatorCreatePrintProvider(fileName, ref created));
            handle = created;
            return engineState;
        }

        public static EngineState Print(ModuleIdentification identification, CreatorHandle handle)
        {
            return Call(identification, () => NativeMethods.PDFCreatorPrint(handle));
        }

        public static EngineState GetCreationResult(ModuleIdentification identification, CreatorHandle handle, ref int result)
        {
            // This uses the same copy-in, copy-out step as CreateSmart, because the lambda cannot
            // capture the ref result.
            var code = result;
            var engineState = Call(identification, () => NativeMethods.PDFCreatorGetCreationResult(handle, ref code));
            result = code;
            return engineState;
        }

        public static EngineState SetOption(ModuleIdentification identification, CreatorHandle handle, string option, object value)
        {
            return Call(identification, () => NativeMethods.PDFCreatorSetOption(handle, option, value));
        }

        public static EngineState PDFCreatorLoadOptionFile(ModuleIdentification identification, CreatorHandle handle, string fileName)
        {
            return Call(identification, () => NativeMethods.PDFCreatorLoadOptionFile(handle, fileName));
        }

        /// <summary>
        /// Because it uses a bare throw, the rethrown exception keeps its original stack trace
        /// after SafeInformer has logged it under the caller's identification.
        /// </summary>
        private static EngineState Call(ModuleIdentification identification, Func<EngineState> nativeCall)
        {
            try
            {
                return nativeCall();
            }
            catch (Exception exception)
            {
                SafeInformer.LogException(identification, exception);
                throw;
            }
        }
    }
}
