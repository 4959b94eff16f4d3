/*
 * Lookup entity whose single column is the integer key SimulationTypeID.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraSimulationType
{
    [Key]
    public int SimulationTypeID { get; set; }
}
