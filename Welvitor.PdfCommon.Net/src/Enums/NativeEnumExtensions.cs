using System;
using Welvitor.PdfCommon.Net.Enums.Creator;

namespace Welvitor.PdfCommon.Net.Enums
{
    internal static class NativeEnumExtensions
    {
        /// <summary>
        /// Maps an engine code to the CreationResult member of the same name.
        /// </summary>
        public static CreationResult NativeToManaged(this NativeCreationResult result)
        {
            return (CreationResult)Enum.Parse(typeof(CreationResult), result.ToString());
        }
    }
}
