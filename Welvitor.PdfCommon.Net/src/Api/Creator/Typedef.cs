/*
 * Progress callback signature for creators, with status text marshaled as a wide string.
 */
using System.Runtime.InteropServices;

namespace Welvitor.PdfCommon.Net.Api.Creator
{
    public delegate int Progress(int progress, int progressMax, int statusCode, [MarshalAs(UnmanagedType.LPWStr)] string statusText);
}
