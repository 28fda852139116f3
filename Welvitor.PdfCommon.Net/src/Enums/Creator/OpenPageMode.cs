/*
 * Lists the page-opening modes; None is zero and is therefore the default value.
 */
namespace Welvitor.PdfCommon.Net.Enums.Creator
{
    public enum OpenPageMode
    {
        None = 0,
        Outline = 1,
        Thumbnail = 2,
        FullScreen = 3,
        OptionalContent = 4,
        Attachments = 5
    }
}
