/*
 * Opens a file-based engine by handing the base class's Identification, the file name and the
 * caller's handle to CreatorAccessors.CreateSmart, while creation from an in-memory document
 * object reports failure.
 */
using Welvitor.PdfCommon.Net.Api.Creator;
using Welvitor.PdfCommon.Net.Enums;
using Welvitor.PdfCommon.Net.Interfaces.Creator;

namespace Welvitor.PdfCreator.Smart 
{
	public class WelvitorPdfSmartCreator : OfficeCreatorBase
	{
		public WelvitorPdfSmartCreator(string logFilePath)
			: base(logFilePath)
		{
		}

		#region Methods

		protected override EngineState CreateEngine(string fileName, ref CreatorHandle handle)
		{
			// The handle goes by ref, so the accessor may assign it for the caller.
			return CreatorAccessors.CreateSmart(Identification, fileName, ref handle);
		}

        public override EngineState CreateEngine(object document)
        {
            // Any document object, null included, returns Fail without being examined.
            return EngineState.Fail;
        }

		protected override EngineState RaiseKissEventCreationSuccess()
		{
			// Success is reported without raising any further event.
			return EngineState.Success;
		}

		#endregion
	}
}
