/*
 * Declares an EdiFabric item contract with UNH and UNT envelope segments, single FKT, INV and NAD
 * segments, and TXT and FHL lists.
 */
using EdiFabric.Core.Model.Edi;
using EdiFabric.Core.Model.Edi.Edifact;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment;

namespace Torrador.FileTransfer.Service.EdiFact.Interfaces;

public interface IAnfmMbegMessage : IEdiItem
{
    UNH UNH { get; set; }
    FKT FKT { get; set; }
    INV INV { get; set; }
    NAD NAD { get; set; }
    List<TXT> TXTs { get; set; }
    List<FHL> FHLs { get; set; }
    UNT UNT { get; set; }
}
