/*
 * Result codes from native calls: Success is 0, FileHasCopyProtection is the only positive value,
 * and every other state is negative.
 */
namespace Welvitor.PdfCommon.Net.Enums
{
    public enum EngineState
    {
        AlreadyLoaded = -2,
        BadData = -3,
        Fail = -1,
        FileHasCopyProtection = 5,
        IOError = -4,
        InvalidLicense = -10,
        NoUserNoOwner = -6,
        NoUserOwner = -7,
        Success = 0,
        UnavailableAction = -11,
        UserNoOwner = -8,
        UserOwner = -9,
        WrongPassword = -5
    }
}
