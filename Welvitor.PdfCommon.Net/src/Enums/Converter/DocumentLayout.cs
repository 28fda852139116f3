/*
 * Four layout choices for converter output, numbered 0 to 3 in declaration order.
 */
namespace Welvitor.PdfCommon.Net.Enums.Converter
{
    public enum DocumentLayout
    {
        Flowing,
        Continuous,
        Text,
        Exact
    }
}
