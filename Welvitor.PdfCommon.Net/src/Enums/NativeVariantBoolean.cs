/*
 * A Boolean in the COM VARIANT_BOOL form, where true is -1 rather than 1.
 */
namespace Welvitor.PdfCommon.Net.Enums
{
    public enum NativeVariantBoolean
    {
        True = -1,
        False = 0
    }
}
