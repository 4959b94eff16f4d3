/*
 * Case types with explicit values; the numbering jumps from 3 to 10, so values are not contiguous.
 */
namespace Torrador.IXROVO.Database.Enums
{
    public enum EnumCaseTypeID
    {
        CaseTypeUnknown = 0,
        CaseTypeDrg = 1,
        CaseTypeOutPatient = 2,
        CaseTypePartialInpatient = 3,
        CaseTypePEPP = 10,
        CaseTypePSY = 11,
        CaseTypePIA = 12
    }
}
