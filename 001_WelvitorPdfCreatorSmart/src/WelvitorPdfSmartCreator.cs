using Welvitor.PdfCommon.Net.Api.Creator;
using Welvitor.PdfCommon.Net.Enums;
using Welvitor.PdfCommon.Net.Interfaces.Creator;

namespace Welvitor.PdfCreator.Smart 
{
	public class WelvitorPdfSmartCreator : OfficeCreatorBase
	{
		#region Methods

		protected override EngineState CreateEngine(string fileName, ref CreatorHandle handle)
		{
			return CreatorAccessors.CreateSmart(Identification, fileName, ref handle);
		}

        public override EngineState CreateEngine(object document)
        {
            // Object-based creation is refused outright; callers must go through the file-name
            // overload.
            return EngineState.Failure;
        }

		protected override EngineState RaiseKissEventCreationSuccess()
		{
			// Success is reported as OK without raising any further event.
			return EngineState.OK;
		}

		#endregion
	}
}
