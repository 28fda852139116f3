namespace Welvitor.PdfCommon.Net.Constants.Creator
{
    /// <summary>
    /// The virtual printer's name and the names of the engine's creator options.
    /// </summary>
    public static class PrinterOptions
    {
        public static readonly NativeConstant<string> WelvitorPrinterName = new NativeConstant<string>("Welvitor PDF");
        public static readonly NativeConstant<string> SaveAsType = new NativeConstant<string>("SaveAsType");
        public static readonly NativeConstant<string> OpenPageMode = new NativeConstant<string>("OpenPageMode");
        public static readonly NativeConstant<string> PDFTargetFolderType = new NativeConstant<string>("PDFTargetFolderType");
    }
}
