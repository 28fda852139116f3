/*
 * Lists the target folder choices; SystemFolder is zero, so it is the default value.
 */
namespace Welvitor.PdfCommon.Net.Enums.Creator
{
    public enum PDFTargetFolderType
    {
        SystemFolder = 0,
        SpecificFolder = 1,
        RecentFolder = 2,
        OriginalFileFolder = 3
    }
}
