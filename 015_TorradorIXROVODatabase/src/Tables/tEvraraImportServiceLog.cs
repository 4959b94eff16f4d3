/*
 * One log row per imported file. It records the file name before and after import, a category, an
 * integer status, the import and last-modified times, and a checksum.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraImportServiceLog
{
    [Key]
    public int Id { get; set; }

    public string Filename { get; set; }

    public string FilenameAfter { get; set; }

    public string Category { get; set; }

    public int Status { get; set; }

    public DateTime ImportDate { get; set; }

    public DateTime Lastmodified { get; set; }

    public string Checksum { get; set; }
}
