using System;
using System.Diagnostics;
using System.Globalization;

namespace Welvitor.PdfCommon.Net.Api
{
    /// <summary>
    /// Writes to System.Diagnostics.Trace under the module's identification. Logging never throws.
    /// </summary>
    internal static class SafeInformer
    {
        public static void LogException(ModuleIdentification identification, Exception exception)
        {
            LogVerboseMessage(identification, "{0}", exception);
        }

        public static void LogVerboseMessage(ModuleIdentification identification, string format, params object[] args)
        {
            try
            {
                Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, format, args), identification.Identification);
            }
            catch (Exception)
            {
                // A message that cannot be written is dropped.
            }
        }
    }
}
