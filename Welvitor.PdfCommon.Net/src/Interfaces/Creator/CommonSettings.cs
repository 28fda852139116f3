/*
 * Holds three enum-valued creator settings and pushes them to the engine through the abstract
 * SetOption, which each derived class implements. ProvideOptionsToEngine sends SaveAsType,
 * OpenPageMode and PDFTargetFolderType in that order, each boxed to object. An override can send
 * further options.
 */
using Welvitor.PdfCommon.Net.Constants;
using Welvitor.PdfCommon.Net.Constants.Creator;
using Welvitor.PdfCommon.Net.Enums;
using Welvitor.PdfCommon.Net.Enums.Creator;

namespace Welvitor.PdfCommon.Net.Interfaces.Creator
{
    /// <summary>
    /// The base creator settings and the way options reach the engine. Each setting starts at its
    /// enum's 0 value.
    /// </summary>
    public abstract class CommonSettings
    {
        private SaveAsType _saveAsType;
        private OpenPageMode _openPageMode;
        private PDFTargetFolderType _pdfTargetFolderType;

        public SaveAsType SaveAsType
        {
            get { return _saveAsType; }
            set { _saveAsType = value; }
        }

        public OpenPageMode OpenPageMode
        {
            get { return _openPageMode; }
            set { _openPageMode = value; }
        }

        public PDFTargetFolderType PDFTargetFolderType
        {
            get { return _pdfTargetFolderType; }
            set { _pdfTargetFolderType = value; }
        }

        public abstract EngineState SetOption(NativeConstant<string> name, object value);

        public abstract EngineState PDFCreatorLoadOptionFile(string fileName);

        /// <summary>
        /// The EngineState returned by SetOption is not passed on, so a caller gets no result for
        /// each option.
        /// </summary>
        public void ProvideOptionToEngine(NativeConstant<string> option, object value)
        {
            SetOption(option, value);
        }

        /// <summary>
        /// Sends the field values as they are at call time, so a setting changed afterwards reaches
        /// the engine only if this runs again.
        /// </summary>
        public virtual void ProvideOptionsToEngine()
        {
            ProvideOptionToEngine(PrinterOptions.SaveAsType, _saveAsType);
            ProvideOptionToEngine(PrinterOptions.OpenPageMode, _openPageMode);
            ProvideOptionToEngine(PrinterOptions.PDFTargetFolderType, _pdfTargetFolderType);
        }
    }
}
