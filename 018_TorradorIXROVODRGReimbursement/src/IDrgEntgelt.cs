/*
 * Exposes read-only DRG values: a code and text, a partition char with its text, and many nullable
 * numbers and flags grouped by the suffixes Ba, Ha and Ts. Nullable types let an implementation
 * report a value as absent instead of zero.
 */
namespace Torrador.IXROVO.DRG.Reimbursement
{
    public interface IDrgEntgelt
    {
        decimal? BewRelAbschlagBa { get; }

        decimal? BewRelAbschlagHa { get; }

        /// <summary>
        /// BewRelAbschlagTs is double? while the Ba and Ha variants are decimal?, so combining them
        /// needs an explicit conversion.
        /// </summary>
        double? BewRelAbschlagTs { get; }

        decimal? BewRelAbVerlBa { get; }

        decimal? BewRelAbVerlHa { get; }

        decimal? BewRelBaOp { get; }

        decimal? BewRelBaOpAn { get; }

        decimal? BewRelBaOpAnHb { get; }

        decimal? BewRelBaOpHb { get; }

        decimal? BewRelHa { get; }

        decimal? BewRelHaHb { get; }

        decimal? BewRelTs { get; }

        decimal? BewRelZuschlagBa { get; }

        decimal? BewRelZuschlagHa { get; }

        decimal? BewRelZuschlagTs { get; }

        string DrgCode { get; }

        string DrgText { get; }

        double? DVwdBa { get; }

        double? DVwdHa { get; }

        double? DVwdTs { get; }

        bool? IsIndividuelleVereinbarung { get; }
        
        bool? IsTeilstationaerBa { get; }

        bool? IsVerlegungsDrgBa { get; }

        bool? IsVerlegungsDrgHa { get; }

        bool? IsWiederaufnahmeDrgBa { get; }

        bool? IsWiederaufnahmeDrgHa { get; }

        int? MindVwdStdBa { get; }

        int? MindVwdStdHa { get; }

        /// <summary>
        /// Partition is a plain char, not nullable, so every implementation must supply a value.
        /// </summary>
        char Partition { get; }

        string PartitionText { get; }

        int? TagAbschlagBa { get; }

        int? TagAbschlagHa { get; }

        int? TagAbschlagTs { get; }

        int? TagZuschlagBa { get; }

        int? TagZuschlagHa { get; }

        int? TagZuschlagTs { get; }

        /// <summary>
        /// Unlike IsTeilstationaerBa, this flag has no Is prefix, though both are bool?.
        /// </summary>
        bool? TeilstationaerHa { get; }
        
    }
}
