/*
 * Callback signatures for converter progress and warning reports, with text marshaled as
 * wide-character strings.
 */
using System.Runtime.InteropServices;

namespace Welvitor.PdfCommon.Net.Api.Converter
{
    public delegate int Progress(int progress, int progressMax, int statusCode, [MarshalAs(UnmanagedType.LPWStr)] string statusText);

    public delegate int Warning([MarshalAs(UnmanagedType.LPWStr)] string message);
}
