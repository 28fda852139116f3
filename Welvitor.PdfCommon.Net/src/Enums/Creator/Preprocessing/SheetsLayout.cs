/*
 * Lists which sheets to include; ActiveSheet is zero, so it is the default.
 */
namespace Welvitor.PdfCommon.Net.Enums.Creator.Preprocessing
{
    public enum SheetsLayout
    {
        ActiveSheet = 0,
        All = 1,
        Selection = 2
    }
}
