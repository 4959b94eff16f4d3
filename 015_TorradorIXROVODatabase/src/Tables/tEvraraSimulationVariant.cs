
namespace Torrador.IXROVO.Database.Tables;

/// <summary>
/// Simulation variant of a complaint (SimulationTypeID: see Enums.SimTypeIdEnum); key (SeqNum, ComplaintID) and its cases are configured in OnModelCreating.
/// </summary>
public class tEvraraSimulationVariant
{
    public int ComplaintID { get; set; }

    public int SeqNum { get; set; }

    public int SimulationTypeID { get; set; }

    public bool IsOriginal { get; set; }

    public bool IsFinal { get; set; }

    public int? SumLos { get; set; }

    public bool? IsCalculatedLos { get; set; }

    public decimal? SumCostWeights { get; set; }

    public decimal? SumFee { get; set; }

    public decimal NursingRevenue { get; set; }

    public virtual List<tEvraraCase> Cases { get; set; }
}
