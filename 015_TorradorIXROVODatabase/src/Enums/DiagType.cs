/*
 * Exposes the diagnosis type codes as shared named strings. They are static readonly fields rather
 * than constants, so their values are read at run time and cannot serve as switch case labels or
 * attribute arguments.
 */
namespace Torrador.IXROVO.Database.Enums;

/// <summary>
/// Klassifikation 05 DiagnoseArt(DiagType)
/// </summary>
public class DiagType
{
    public static readonly string AD = "AD";
    public static readonly string BD = "BD";
    public static readonly string ED = "ED";
    public static readonly string EL = "EL";
    public static readonly string FHD = "FHD";
    public static readonly string HD = "HD";
    public static readonly string ND = "ND";
    public static readonly string NF = "NF";
    public static readonly string OD = "OD";
}
