/*
 * Supplies the fixed identifier "Creator" through the shared module identification base class.
 */
namespace Welvitor.PdfCommon.Net.Api.Creator
{
    public sealed class CreatorIdentification : ModuleIdentification
    {
        public CreatorIdentification() : base("Creator") { }
    }
}
