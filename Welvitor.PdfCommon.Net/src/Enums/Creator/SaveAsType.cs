/*
 * Chooses between two save formats; Pdf is zero and so is the default value.
 */
namespace Welvitor.PdfCommon.Net.Enums.Creator
{
    public enum SaveAsType
    {
        Pdf = 0,
        PdfA = 1
    }
}
