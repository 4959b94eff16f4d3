/*
 * Operation kinds take values 0 to 3 by position, not from their name suffixes, so PRZ_Prozedur_01
 * is 3.
 */
namespace Torrador.IXROVO.Database.Tables._301.Segments
{
    public enum tEvrara301OperationType
    {
        FAB_Operation_07,
        FAB_Zusatzschluessel1Operation_08,
        FAB_Zusatzschluessel2Operation_09,
        PRZ_Prozedur_01,
    }
}
