using System.Collections.Generic;
using System.Globalization;

namespace Torrador.IXROVO.DRG.Reimbursement
{
    /// <summary>
    /// One line of a cost-weight catalogue, split at ';' by the Tokenizer. Numbers use a decimal
    /// comma; an empty or missing field has no value, and a flag is set by "x". Field order:
    /// DRG; partition; text; main department (Ha): weight, weight with midwife, mean stay, first
    /// deduction day, deduction/day, first surcharge day, surcharge/day, transfer deduction/day,
    /// transfer DRG, readmission exception; the same for the attending-physician department (Ba):
    /// weight (surgeon), + anaesthetist, + midwife, + anaesthetist and midwife, mean stay, first
    /// deduction day, deduction/day, first surcharge day, surcharge/day, transfer deduction/day,
    /// transfer DRG, readmission exception; partial inpatient (Ts): weight/day, mean stay, first
    /// deduction day, deduction/day, first surcharge day, surcharge/day; minimum stay in hours Ha,
    /// Ba; partial inpatient Ha, Ba; individual agreement.
    /// </summary>
    public class Drg : IDrgEntgelt
    {
        private static readonly NumberFormatInfo CatalogNumberFormat = new NumberFormatInfo { NumberDecimalSeparator = ",", NumberGroupSeparator = "." };

        public Drg(string line)
        {
            var tokenizer = new Tokenizer(line, ';');
            var fields = new List<string>();
            while (tokenizer.HasMoreTokens())
            {
                fields.Add(tokenizer.NextToken());
            }

            string Field(int index) => index < fields.Count ? fields[index] : string.Empty;
            decimal? Decimal(int index) => Field(index).Length == 0 ? null : decimal.Parse(Field(index), CatalogNumberFormat);
            double? Double(int index) => Field(index).Length == 0 ? null : double.Parse(Field(index), CatalogNumberFormat);
            int? Int(int index) => Field(index).Length == 0 ? null : int.Parse(Field(index), CatalogNumberFormat);
            bool? Flag(int index) => Field(index).Length == 0 ? null : Field(index).Equals("x", System.StringComparison.OrdinalIgnoreCase);

            DrgCode = Field(0);
            Partition = Field(1).Length == 0 ? ' ' : Field(1)[0];
            DrgText = Field(2);
            BewRelHa = Decimal(3);
            BewRelHaHb = Decimal(4);
            DVwdHa = Double(5);
            TagAbschlagHa = Int(6);
            BewRelAbschlagHa = Decimal(7);
            TagZuschlagHa = Int(8);
            BewRelZuschlagHa = Decimal(9);
            BewRelAbVerlHa = Decimal(10);
            IsVerlegungsDrgHa = Flag(11);
            IsWiederaufnahmeDrgHa = Flag(12);
            BewRelBaOp = Decimal(13);
            BewRelBaOpAn = Decimal(14);
            BewRelBaOpHb = Decimal(15);
            BewRelBaOpAnHb = Decimal(16);
            DVwdBa = Double(17);
            TagAbschlagBa = Int(18);
            BewRelAbschlagBa = Decimal(19);
            TagZuschlagBa = Int(20);
            BewRelZuschlagBa = Decimal(21);
            BewRelAbVerlBa = Decimal(22);
            IsVerlegungsDrgBa = Flag(23);
            IsWiederaufnahmeDrgBa = Flag(24);
            BewRelTs = Decimal(25);
            DVwdTs = Double(26);
            TagAbschlagTs = Int(27);
            BewRelAbschlagTs = Double(28);
            TagZuschlagTs = Int(29);
            BewRelZuschlagTs = Decimal(30);
            MindVwdStdHa = Int(31);
            MindVwdStdBa = Int(32);
            TeilstationaerHa = Flag(33);
            IsTeilstationaerBa = Flag(34);
            IsIndividuelleVereinbarung = Flag(35);
        }

        public decimal? BewRelAbschlagBa { get; }

        public decimal? BewRelAbschlagHa { get; }

        public double? BewRelAbschlagTs { get; }

        public decimal? BewRelAbVerlBa { get; }

        public decimal? BewRelAbVerlHa { get; }

        public decimal? BewRelBaOp { get; }

        public decimal? BewRelBaOpAn { get; }

        public decimal? BewRelBaOpAnHb { get; }

        public decimal? BewRelBaOpHb { get; }

        public decimal? BewRelHa { get; }

        public decimal? BewRelHaHb { get; }

        public decimal? BewRelTs { get; }

        public decimal? BewRelZuschlagBa { get; }

        public decimal? BewRelZuschlagHa { get; }

        public decimal? BewRelZuschlagTs { get; }

        public string DrgCode { get; }

        public string DrgText { get; }

        public double? DVwdBa { get; }

        public double? DVwdHa { get; }

        public double? DVwdTs { get; }

        public bool? IsIndividuelleVereinbarung { get; }

        public bool? IsTeilstationaerBa { get; }

        public bool? IsVerlegungsDrgBa { get; }

        public bool? IsVerlegungsDrgHa { get; }

        public bool? IsWiederaufnahmeDrgBa { get; }

        public bool? IsWiederaufnahmeDrgHa { get; }

        public int? MindVwdStdBa { get; }

        public int? MindVwdStdHa { get; }

        public char Partition { get; }

        /// <summary>
        /// O: operative, A: other (andere), M: medical partition.
        /// </summary>
        public string PartitionText => Partition switch
        {
            'O' => "Operative Partition",
            'A' => "Andere Partition",
            'M' => "Medizinische Partition",
            _ => string.Empty,
        };

        public int? TagAbschlagBa { get; }

        public int? TagAbschlagHa { get; }

        public int? TagAbschlagTs { get; }

        public int? TagZuschlagBa { get; }

        public int? TagZuschlagHa { get; }

        public int? TagZuschlagTs { get; }

        public bool? TeilstationaerHa { get; }
    }
}
