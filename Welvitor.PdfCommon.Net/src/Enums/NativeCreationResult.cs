namespace Welvitor.PdfCommon.Net.Enums
{
    /// <summary>
    /// The engine's creation codes: CreationResult's members with the same numbers.
    /// </summary>
    internal enum NativeCreationResult
    {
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
