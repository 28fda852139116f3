/*
 * Adds the bookmark and link-detection switches to the creator's option push. Both switches start
 * as True, and their current values are sent after the base options each time Create calls
 * ProvideOptionsToEngine. The short constructor targets the product printer name with a new
 * CreatorIdentification.
 */
using Welvitor.PdfCommon.Net.Api;
using Welvitor.PdfCommon.Net.Api.Creator;
using Welvitor.PdfCommon.Net.Constants.Creator;
using Welvitor.PdfCommon.Net.Constants.Creator.Preprocessing;
using Welvitor.PdfCommon.Net.Enums;
using Welvitor.PdfCommon.Net.Enums.Creator;

namespace Welvitor.PdfCommon.Net.Interfaces.Creator
{
    public abstract class OfficeCreatorBase : CreatorBase, IOfficeSettings
    {
        private NativeVariantBoolean _createBookmarks = NativeVariantBoolean.True;
        private NativeVariantBoolean _detectLinks = NativeVariantBoolean.True;

        protected OfficeCreatorBase(string logFilePath)
            : base(PrinterOptions.WelvitorPrinterName.Value, new CreatorIdentification(), logFilePath)
        {
        }

        protected OfficeCreatorBase(string printerName, ModuleIdentification identification, string logFilePath)
            : base(printerName, identification, logFilePath)
        {
        }

        public NativeVariantBoolean CreateBookmarks
        {
            get { return _createBookmarks; }
            set { _createBookmarks = value; }
        }

        public NativeVariantBoolean DetectLinks
        {
            get { return _detectLinks; }
            set { _detectLinks = value; }
        }

        public void ProvideCommonOfficeOptions()
        {
            ProvideOptionToEngine(CommonOptions.CreateBookmarks, _createBookmarks);
            ProvideOptionToEngine(CommonOptions.DetectLinks, _detectLinks);
        }

        /// <summary>
        /// Base options go first, then the two Office switches, so both are sent on every run in
        /// this order.
        /// </summary>
        public override void ProvideOptionsToEngine()
        {
            base.ProvideOptionsToEngine();
            ProvideCommonOfficeOptions();
        }
    }
}
