namespace Welvitor.PdfCommon.Net.Constants.Creator.Preprocessing
{
    /// <summary>
    /// Names of the preprocessing options that every Office creator sends.
    /// </summary>
    public static class CommonOptions
    {
        public static readonly NativeConstant<string> CreateBookmarks = new NativeConstant<string>("CreateBookmarks");
        public static readonly NativeConstant<string> DetectLinks = new NativeConstant<string>("DetectLinks");
    }
}
