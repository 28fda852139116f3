/*
 * Declares two Cdecl entry points in the ConverterCore native library: one closes a converter
 * handle and one detaches its progress callback, and both return an EngineState.
 */
using System;
using System.Runtime.InteropServices;
using Welvitor.PdfCommon.Net.Enums;

namespace Welvitor.PdfCommon.Net.Api.Converter
{
    internal static class NativeMethods
    {
        [DllImport("ConverterCore", CallingConvention = CallingConvention.Cdecl)]
        public static extern EngineState PdfConverterClose(IntPtr handle);

        [DllImport("ConverterCore", CallingConvention = CallingConvention.Cdecl)]
        public static extern EngineState PdfConverterDetachProgressCallback(IntPtr converter);
    }
}
