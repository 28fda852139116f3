/*
 * Two read-write flags, for bookmark creation and for link detection, both typed as
 * NativeVariantBoolean.
 */
using Welvitor.PdfCommon.Net.Enums;

namespace Welvitor.PdfCommon.Net.Interfaces.Creator
{
    public interface IOfficeSettings
    {
        NativeVariantBoolean CreateBookmarks { get; set; }

        NativeVariantBoolean DetectLinks { get; set; }
    }
}
