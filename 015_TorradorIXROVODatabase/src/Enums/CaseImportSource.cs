/*
 * The explicit values match the number in each name, so a cast yields 301 or 21.
 */
namespace Torrador.IXROVO.Database.Enums
{
    public enum CaseImportSource
    {
        Paragraph301 = 301,
        Paragraph21 = 21
    }
}
