/*
 * Lists the possible outcomes of a creation run, each with a fixed explicit numeric value.
 */
namespace Welvitor.PdfCommon.Net.Enums.Creator
{
    public enum CreationResult
    {
        /// <summary>
        /// Success is zero, so an uninitialized or default value reads as Success.
        /// </summary>
        Success = 0,
        Fail = 1,
        BadData = 2,
        None = 3,
        Error = 4,
        Canceled = 5,
        Timeout = 6,
        PdfANotCompliant = 7,
        NothingToPrint = 8
    }
}
